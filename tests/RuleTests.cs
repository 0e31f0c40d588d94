/*
 * Pins the single rules behind the gameplay, one class per part: the gun's timing, ammo, impacts
 * and bullet lifetime; the enemies' damage, die key and wake-up range; the zombie's bursts and
 * clip states; the parsing of input lines; the menus; and the chain of waves. Each test starts a
 * fresh level with Game.Begin, then often moves an object or changes a value before playing
 * frames, so one rule decides the result.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules and branches that the gameplay rests on, grouped by part.</summary>
public class GunRules
{
	[Fact]
	public void No_second_shot_within_the_shot_interval()
	{
		Begin();
		// The first shot comes in the first of these 5 frames and the other 4 are too soon; within
		// the next 3 frames a second round is spent.
		Play("5 Fire");
		Assert.Equal(29, Gun.bulletCount);
		Play("3 Fire");
		Assert.Equal(28, Gun.bulletCount);
	}

	[Fact]
	public void At_zero_ammo_the_trigger_clicks_empty_and_shoots_nothing()
	{
		Begin();
		Gun.bulletCount = 0;
		Play("1 Fire");
		Assert.Equal(0, Gun.bulletCount);
		Assert.Equal(0, Count("Bullet(Clone)"));
		Assert.Equal("empty", Host.Sounds.Last());
		Assert.False(Gun.flame.activeSelf);
	}

	[Theory]
	[InlineData("120 A", "DirtImpact")]
	[InlineData("70 A", "MetalImpact")]
	[InlineData("70 D", "WoodImpact")]
	[InlineData("120 D", "ConcreteImpact")]
	public void Each_surface_spawns_its_impact_for_a_quarter_second(string strafe, string impact)
	{
		Begin();
		// The strafe sets the aim, so each distance and side hits a different surface; 20 frames,
		// a third of a second, outlasts the quarter-second impact.
		Play(strafe, "1 Fire");
		Assert.Equal(1, Count(impact + "(Clone)"));
		Play("20");
		Assert.Equal(0, Count(impact + "(Clone)"));
	}

	[Fact]
	public void A_bullet_older_than_its_max_lifetime_is_removed()
	{
		Begin();
		// Changing the prefab changes every later clone: 0.5 s is 30 frames, so the bullet remains
		// 26 frames after the shot and is gone at 36.
		Gun.bulletPrefab.GetComponent<BulletJS>().maxLifetime = 0.5f;
		Play("1 Fire", "25");
		Assert.Equal(1, Count("Bullet(Clone)"));
		Play("10");
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void Any_other_trigger_contact_ends_the_bullet_without_score()
	{
		Begin();
		// At z 500 EnemyC is out of the bullet's reach; the bullet still ends within 41 frames,
		// long before 3 s, and adds no score.
		Find("EnemyC").transform.position = new Vector3(0, 0, 500);
		int score = GameController.Score;
		Play("1 Fire", "40 W");
		Assert.Equal(0, Count("Bullet(Clone)"));
		Assert.Equal(score, GameController.Score);
	}
}

public class EnemyRules
{
	[Theory]
	[InlineData("EnemyC", 1.5f)]
	[InlineData("EnemyL", 1f)]
	[InlineData("EnemyR", 1f)]
	public void Each_side_takes_its_own_damage_a_frame(string side, float damage)
	{
		Begin();
		// The other two sides are moved 500 units off so only this side's per-frame loss is
		// measured.
		foreach (string other in new[] { "EnemyC", "EnemyL", "EnemyR" }.Where(e => e != side))
			Find(other).transform.position = new Vector3(0, 0, 500);
		Play("40 W", "80");
		float health = GameController.playerHealth;
		Play("1");
		Assert.Equal(health - damage, GameController.playerHealth);
	}

	[Fact]
	public void The_die_key_is_consumed_by_one_enemy_only()
	{
		Begin();
		GameObject enemy = Find("EnemyC");
		// The copy at z 14 is cloned after the AI is enabled, so both enemies see die_onfireS in
		// the same frame.
		enemy.GetComponent<StaticEnemyAIC>().enabled = true;
		Object.Instantiate(enemy, new Vector3(0, 0, 14), Quaternion.identity);
		Play("1", "1 Set die_onfireS 1");
		Assert.Equal(1, Host.Scene.Count(g => g.GetComponent<Animator>() is Animator a && a.triggers.Contains("Die")));
	}

	[Fact]
	public void An_enemy_beyond_the_activation_distance_stays_idle()
	{
		Begin();
		GameObject enemy = Find("EnemyC");
		// At z 150 the enabled AI neither moves the enemy nor starts the charge in 10 frames.
		enemy.transform.position = new Vector3(0, 0, 150);
		enemy.GetComponent<StaticEnemyAIC>().enabled = true;
		Play("10");
		Assert.Equal(150, enemy.transform.position.z);
		Assert.False(enemy.GetComponent<Animator>().GetBool("run_attack"));
	}

	[Fact]
	public void Wake_up_at_exactly_ten_units_but_not_beyond()
	{
		Begin();
		// z 1.99 leaves EnemyC asleep and z 2 wakes it, so the wake-up boundary lies between them.
		Find("L200-FBX").transform.position = new Vector3(0, 0, 1.99f);
		Play("1");
		Assert.False(Get<StaticEnemyAIC>("EnemyC").enabled);
		Find("L200-FBX").transform.position = new Vector3(0, 0, 2);
		Play("1");
		Assert.True(Get<StaticEnemyAIC>("EnemyC").enabled);
	}
}

public class ZombieRules
{
	[Fact]
	public void Fifteen_shot_bursts_pause_two_to_three_seconds()
	{
		Begin();
		// 190 frames hold one burst of exactly 15 hits; the next 110 frames, about 1.8 s, have
		// none, and the following 100 have at least 2.
		ZombieInRange();
		string hits = Printed("190");
		Assert.Equal(15, hits.Split('\n').Count(l => l.EndsWith("Player1")));
		Assert.DoesNotContain("Player1", Printed("110"));
		Assert.True(Printed("100").Split('\n').Count(l => l.EndsWith("Player1")) >= 2);
	}

	[Fact]
	public void A_fall_clip_on_its_own_layer_makes_it_idle_and_hold_fire()
	{
		Begin();
		ZombieInRange();
		Play("30");
		var clips = Get<Animation>("ZombieModel");
		// The fall clip is put on layer 12 before it plays; a frame later the zombie shows idle,
		// not attack, and prints no hit for 29 frames.
		clips["fallBack"].layer = 12;
		clips.Play("fallBack");
		Play("1");
		string hits = Printed("29");
		Assert.True(clips.IsPlaying("idle"));
		Assert.False(clips.IsPlaying("attack"));
		Assert.DoesNotContain("Player1", hits);
	}

	[Fact]
	public void A_dying_clip_keeps_the_AI_on_while_far()
	{
		Begin();
		Get<Animation>("Zombie").Play("Daying_on_back");
		Play("1");
		Assert.True(Get<StaticEnemyAI1>("Zombie").enabled);
		Assert.False(Get<PatrolBehavior>("Zombie").enabled);
	}
}

public class InputRules
{
	[Fact]
	public void W_latches_the_move_flag_and_LeftShift_without_W_releases_it()
	{
		Begin();
		// The idle frame shows the flag stays set after W is released; LeftShift alone clears it,
		// LeftShift with W does not.
		Play("1 W", "1");
		Assert.True(FPSInputController.isPlayerMoveActive);
		Play("1 LeftShift");
		Assert.False(FPSInputController.isPlayerMoveActive);
		Play("1 W LeftShift");
		Assert.True(FPSInputController.isPlayerMoveActive);
	}

	[Fact]
	public void A_full_diagonal_moves_at_walking_speed()
	{
		Begin();
		// 31 frames of W and D together end about 3 units from the origin, as far as W alone, so
		// the diagonal is not faster.
		Play("31 W D");
		Assert.InRange(Position("L200-FBX").magnitude, 2.95f, 3.05f);
	}

	[Fact]
	public void A_malformed_line_is_skipped()
	{
		Begin();
		float time = Time.time;
		// A non-number count, an unknown word and a Click with one coordinate are each rejected,
		// and the unchanged Time.time shows no frame ran.
		Assert.False(Program.Play("x W"));
		Assert.False(Program.Play("5 Jump"));
		Assert.False(Program.Play("5 Click 3"));
		Assert.Equal(time, Time.time);
	}
}

public class MenuRules
{
	[Fact]
	public void Escape_is_ignored_at_zero_health()
	{
		Begin();
		GameController.playerHealth = 0;
		Play("1 Escape");
		Assert.False(GameController.isPause);
	}

	[Fact]
	public void PauseAd_is_written_once_a_level()
	{
		Begin();
		// The third Escape pauses again after the key was reset to 0, yet it stays 0, so PauseAd
		// is written only on the first pause.
		Play("1 Escape", "1", "1 Escape", "1 Set PauseAd 0", "1 Escape");
		Assert.True(GameController.isPause);
		Assert.Equal(0, PlayerPrefs.GetInt("PauseAd"));
	}

	[Fact]
	public void The_health_bar_fills_half_at_half_health()
	{
		Begin();
		// 500 of 1000 health gives 291 × 500 / 1000 = 145.5 pixels.
		GameController.playerHealth = 500;
		Play("1");
		Assert.Equal(145.5, Host.Gui.Single(e => e.name == "clockFG").rect.width, 1);
	}
}

public class WaveRules
{
	[Fact]
	public void Waves_arm_one_another_and_wave_nine_rearms_wave_one()
	{
		Begin();
		// Arming wave two alone spawns none of wave three's enemies.
		Play("1 Set wave_twot 1");
		Assert.Equal(0, Count("WaveEnemy3(Clone)"));
		// With all nine waves armed, 18 wave enemies exist, two of them WaveEnemy7; arming wave
		// one once more adds 2.
		Play("9 Set Wave_onet 1 Set wave_threet 1 Set wave_fourt 1 Set wave_fivet 1 Set wave_sixt 1 Set wave_sevent 1 Set wave_eightt 1 Set wave_nine 1");
		Assert.Equal(18, Host.Scene.Count(g => g.name.StartsWith("WaveEnemy")));
		Assert.Equal(2, Count("WaveEnemy7(Clone)"));
		Play("1 Set Wave_onet 1");
		Assert.Equal(20, Host.Scene.Count(g => g.name.StartsWith("WaveEnemy")));
	}
}
