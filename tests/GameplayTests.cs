/*
 * Checks each gameplay feature end to end by starting the play level and feeding the program text
 * lines. In each line the leading count is a number of frames and the words after it are what is
 * held or done during them. Game.Begin plays 6 frames for 0.1 s, so a frame is 1/60 s and "30 W"
 * holds W for half a second. The assertions read the scene, the static state of the game classes,
 * PlayerPrefs, and the host's sound and GUI lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test for each thing the game does, through the play level and the program's input.</summary>
public class GameplayTests
{
	[Fact]
	public void Drive_moves_and_jumps_the_truck()
	{
		Begin();
		// Half a second of W puts the truck 2.5 to 3.1 units along z; 30 frames of A then carry it
		// about as far to the left.
		Play("30 W");
		Assert.InRange(Position("L200-FBX").z, 2.5f, 3.1f);
		Play("30 A");
		Assert.InRange(Position("L200-FBX").x, -3.1f, -2.5f);
		Play("10 Space");
		Assert.True(Position("L200-FBX").y > 0.5f);
		// The height must be exactly 0 after 60 idle frames, not just near it.
		Play("60");
		Assert.Equal(0, Position("L200-FBX").y);
	}

	[Fact]
	public void Fire_spends_ammo_and_shoots_a_bullet_that_is_gone_after_three_seconds()
	{
		Begin();
		// Marks the sound count so the check below sees only what this shot played.
		int sounds = Host.Sounds.Count;
		Play("1 Fire");
		Assert.Equal(29, Gun.bulletCount);
		Assert.Equal(1, Count("Bullet(Clone)"));
		Assert.True(Get<Animation>("WeaponAnimation").IsPlaying("Fire"));
		Assert.True(Gun.flame.activeSelf);
		Assert.Equal(new[] { "shot" }, Host.Sounds.Skip(sounds));
		Play("10");
		Assert.False(Gun.flame.activeSelf);
		// 1 + 10 + 165 = 176 frames, about 2.93 s after the shot, the bullet is still there; 10
		// more frames pass 3 s and it is gone.
		Play("165");
		Assert.Equal(1, Count("Bullet(Clone)"));
		Play("10");
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void Reload_refills_plays_and_blocks_shots_while_it_plays()
	{
		Begin();
		// The idle frame after the shot leaves a spent round for the reload to refill.
		Play("1 Fire", "1");
		// Fire is held along with Reload, yet the count ends at capacity, so no shot is taken
		// while the reload plays.
		Play("60 Reload Fire");
		Assert.Equal(Gun.bulletCapacity, Gun.bulletCount);
		Assert.True(Get<Animation>("WeaponAnimation").IsPlaying("Reload"));
		Assert.Equal("reload", Host.Sounds.Last());
		Play("60 Fire");
		Assert.True(Gun.bulletCount < Gun.bulletCapacity);
	}

	[Fact]
	public void Gun_hits_on_each_side_set_its_kill_key_and_spawn_blood()
	{
		Begin();
		// A straight shot sets the centre key die_onfireS; 30 frames left aims at the L side, and
		// 60 frames right passes the middle to the R side.
		Play("1 Fire", "1");
		Assert.Equal(1, PlayerPrefs.GetInt("die_onfireS"));
		Assert.Equal(1, Count("Blood(Clone)"));
		Play("30 A", "1 Fire", "1");
		Assert.Equal(1, PlayerPrefs.GetInt("die_onfireL"));
		Play("60 D", "1 Fire", "1");
		Assert.Equal(1, PlayerPrefs.GetInt("die_onfireR"));
		Play("20");
		Assert.Equal(0, Count("Blood(Clone)"));
	}

	[Fact]
	public void Bullet_contact_knocks_back_a_charging_enemy_and_scores_two()
	{
		Begin();
		// 24 frames of W bring the truck close enough for the bullet to reach EnemyC within the
		// next 60 frames.
		Play("24 W", "1 Fire");
		int score = GameController.Score;
		Play("60");
		Assert.Equal(score + 2, GameController.Score);
		Assert.True(Get<Animation>("EnemyC").IsPlaying("fallBack"));
		Assert.Equal(0, Count("Bullet(Clone)"));
		Play("120");
		Assert.Null(Find("EnemyC"));
	}

	[Fact]
	public void Enemy_AI_of_each_side_chases_attacks_and_dies_on_its_key()
	{
		Begin();
		Play("40 W", "20");
		Assert.All(new[] { "EnemyC", "EnemyL", "EnemyR" }, e => Assert.True(Get<Animator>(e).GetBool("run_attack")));
		Play("60");
		Assert.All(new[] { "EnemyC", "EnemyL", "EnemyR" }, e => Assert.True(Get<Animator>(e).GetBool("attack")));
		float health = GameController.playerHealth;
		// With all three attacking, one frame costs 3.5, the per-side amounts 1.5 + 1 + 1.
		Play("1");
		Assert.Equal(health - 3.5f, GameController.playerHealth);
		Assert.True(StaticEnemyAIC.isDrawBloodTexture);
		// The enemiesStop flag, and then the Escape pause, each hold health steady for 30 frames.
		SniperEnemyAI.enemiesStop = true;
		health = GameController.playerHealth;
		Play("30");
		SniperEnemyAI.enemiesStop = false;
		Assert.Equal(health, GameController.playerHealth);
		Play("1 Escape");
		health = GameController.playerHealth;
		Play("30");
		Assert.Equal(health, GameController.playerHealth);
		Play("1 Escape");
		Play("1 Set die_onfireS 1 Set die_onfireL 1 Set die_onfireR 1");
		Assert.All(new[] { "EnemyC", "EnemyL", "EnemyR" }, e => Assert.Contains("Die", Get<Animator>(e).triggers));
		Assert.Equal(0, PlayerPrefs.GetInt("die_onfireS") + PlayerPrefs.GetInt("die_onfireL") + PlayerPrefs.GetInt("die_onfireR"));
	}

	[Fact]
	public void Zombie_runs_at_the_player_and_fires_bursts_with_spark_and_attack_sounds()
	{
		Begin();
		Find("Zombie").transform.position = new Vector3(0, 0, 20);
		string printed = Printed("120");
		Assert.True(Get<StaticEnemyAI1>("Zombie").enabled);
		Assert.True(Position("Zombie").z < 15);
		// Both Printed results are joined, so the single Spark line is counted over all 270
		// frames.
		printed += Printed("150");
		Assert.True(Count("MinitankBullet(Clone)") > 0);
		Assert.Single(printed.Split('\n'), l => l == "Spark");
		Assert.Contains(Host.Sounds, s => s.StartsWith("zombie attack "));
		Assert.Equal(1000, GameController.playerHealth);
	}

	[Fact]
	public void Wake_up_enables_each_side_AI_once_the_truck_is_near()
	{
		Begin();
		Play("10");
		Assert.False(Get<StaticEnemyAIC>("EnemyC").enabled);
		Play("40 W");
		Assert.True(Get<StaticEnemyAIC>("EnemyC").enabled);
		Assert.True(Get<StaticEnemyAIleft>("EnemyL").enabled);
		Assert.True(Get<StaticEnemyAIright>("EnemyR").enabled);
	}

	[Fact]
	public void Zombie_patrols_while_far_and_chases_when_near()
	{
		Begin();
		// The x position is kept to show the patrol has moved the zombie within 30 frames.
		float x = Position("Zombie").x;
		Play("30");
		Assert.True(Get<PatrolBehavior>("Zombie").enabled);
		Assert.False(Get<StaticEnemyAI1>("Zombie").enabled);
		Assert.NotEqual(x, Position("Zombie").x);
		Play("120 W");
		Assert.False(Get<PatrolBehavior>("Zombie").enabled);
		Assert.True(Get<StaticEnemyAI1>("Zombie").enabled);
	}

	[Fact]
	public void HUD_resets_the_match_and_draws_health_and_blood()
	{
		// No Begin here: the flags are set before Program.Start so the assertions show that Start
		// resets them.
		PlayerPrefs.SetInt("GameOver1", 1);
		GameController.isPause = true;
		Program.Start();
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver1"));
		Assert.False(GameController.isPause);
		Assert.Equal(1000, GameController.playerHealth);
		Assert.Equal(1, Get<GameController>("GameController").EnemiesLeft);
		// At the full 1000 health the bar's foreground is 291 pixels wide.
		Assert.Equal(291, Host.Gui.Single(e => e.name == "clockFG").rect.width, 0);
		StaticEnemyAIleft.isDrawBloodTexture = true;
		Play("1");
		Assert.Contains(("Blood", new Rect(0, 0, Screen.width, Screen.height)), Host.Gui);
		Play("10");
		Assert.False(StaticEnemyAIleft.isDrawBloodTexture);
		Assert.False(Drawn("Blood"));
	}

	[Fact]
	public void Pause_menu_pauses_resumes_restarts_and_goes_to_the_menu()
	{
		Begin();
		Play("1 Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<AudioSource>("GameController").enabled);
		Assert.Null(Find("Disable_Control"));
		Assert.Equal(1, PlayerPrefs.GetInt("PauseAd"));
		Play("1 Click 1100 450");
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameController.isPause);
		Assert.NotNull(Find("Disable_Control"));
		// The empty frame between the Escapes releases the key, since Input.GetKeyDown is true
		// only on the first frame held.
		Play("1 Escape", "1", "1 Escape");
		Assert.NotNull(Find("Disable_Control"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score_Off"));
		// Clicks are screen pixels from the top left; (100, 100) pauses without Escape, and (1100,
		// 650) then restarts with the truck back at z 0.
		Play("30 W", "1 Click 100 100");
		Assert.True(GameController.isPause);
		Play("1 Click 1100 650", "1");
		Assert.Equal(0, Position("L200-FBX").z);
		Assert.Equal(1, Time.timeScale);
		Play("1 Escape", "1 Click 1100 880");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Host.Scene);
	}

	[Fact]
	public void Game_over_stops_time_and_its_buttons_restart_or_go_to_the_menu()
	{
		Begin();
		Play("40 W", "400");
		Assert.True(GameController.playerHealth <= 0);
		Assert.True(GameController.isPlayerDestroyed);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver1"));
		Assert.True(Drawn("texBGO"));
		float health = GameController.playerHealth;
		// With the time scale at 0, 30 more frames cost no health.
		Play("30");
		Assert.Equal(health, GameController.playerHealth);
		Play("1 Click 1100 550", "1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1000, GameController.playerHealth);
		// Forcing health to 0 brings back the game over screen so its menu button can be clicked.
		GameController.playerHealth = 0;
		Play("1", "1 Click 1100 780");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Waves_spawn_at_their_points()
	{
		Begin();
		Play("1 Set Wave_onet 1");
		Assert.Equal(Position("Enemy_Origin_pt1"), Position("WaveEnemy1(Clone)"));
		Assert.Equal(Position("Enemy_Origin_pt2"), Position("WaveEnemy2(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("Wave_onet"));
	}

	[Fact]
	public void Minitank_bullet_logs_what_it_hits()
	{
		Begin();
		ZombieInRange();
		Assert.Contains("minitank bullet is hitting:    Player1", Printed("10"));
	}
}
