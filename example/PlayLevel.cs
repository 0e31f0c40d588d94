using UnityEngine;

/// <summary>
/// The play level, built in code the way its scene file would be, with blank placeholder art.
/// The truck starts at the origin facing +z; the enemies face it. The three side enemies wait 12 units ahead (each wakes
/// when the truck is within 10), the zombie patrols 60 units ahead, and the four surfaces stand 30
/// units ahead, left and right, where the screen-centre ray meets them as the truck strafes.
/// </summary>
public static class PlayLevel
{
	public static void Build()
	{
		GameObject truck = Make("L200-FBX", Vector3.zero, null, "Player1");
		Sphere(truck, 1.5f);
		truck.AddComponent<Rigidbody>().useGravity = false;
		truck.AddComponent<FPSInputController>();
		Make("Main Camera", new Vector3(0, 0.5f, 0), truck.transform, "MainCamera").AddComponent<Camera>();
		var weapon = Make("WeaponAnimation", new Vector3(0, 0, 1), truck.transform).AddComponent<Animation>();
		weapon.AddClip(new AnimationClip { name = "Reload", length = 1.5f }, "Reload");
		weapon.AddClip(new AnimationClip { name = "Fire", length = 0.1f }, "Fire");
		Make("BulletCube", new Vector3(0, 0, 1.5f), truck.transform);
		Sphere(Make("playerLeft", new Vector3(-3, 0, 0), truck.transform, "Playerleft"), 1);
		Sphere(Make("playerRight", new Vector3(3, 0, 0), truck.transform, "Playerright"), 1);
		Make("Player", Vector3.zero, truck.transform);

		// The gun; its muzzle is where an enemy charging the truck runs into the slow bullets.
		GameObject gunObject = Make("Gun", new Vector3(0, 0, 1), truck.transform);
		gunObject.AddComponent<AudioSource>();
		var gun = gunObject.AddComponent<GunJS>();
		gun.shotSound = Sound("shot");
		gun.emptySound = Sound("empty");
		gun.reloadSound = Sound("reload");
		gun.bulletCapacity = gun.bulletCount = 30;
		gun.projectileOrigin = gun.gunPosition = Make("Muzzle", new Vector3(0, 0, 4.5f), truck.transform).transform;
		gun.flame = Make("MuzzleFlame", new Vector3(0, 0, 4.5f), truck.transform);
		gun.flame.SetActive(false);
		gun.bloodPrefab = Prefab("Blood");
		gun.prefabDirt = Prefab("DirtImpact");
		gun.prefabmetal = Prefab("MetalImpact");
		gun.prefabwood = Prefab("WoodImpact");
		gun.prefabconcrete = Prefab("ConcreteImpact");
		GameObject bullet = Prefab("Bullet");
		Sphere(bullet, 0.2f).isTrigger = true;
		bullet.AddComponent<BulletJS>().bloodPrefab = gun.bloodPrefab;
		gun.bulletPrefab = bullet.AddComponent<Rigidbody>();

		GameObject hud = Make("GameController", Vector3.zero);
		hud.AddComponent<AudioSource>();
		var game = hud.AddComponent<GameController>();
		game.clockBG = Art("clockBG");
		game.clockFG = Art("clockFG");
		game.texBGP = Art("texBGP");
		game.texBGO = Art("texBGO");
		game.pause = Art("pause");
		game.gameOver = Art("gameOver");
		game.Blood = Art("Blood");
		game.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		game.Disable_Control = Make("Disable_Control", Vector3.zero);

		// One enemy of each side, its AI off until its CodeActivation wakes it.
		Side("EnemyC", 0, "Enemy", typeof(StaticEnemyAIC), typeof(CodeActivation), typeof(BodyPartHit));
		Side("EnemyL", -3, "EnemyL", typeof(StaticEnemyAIleft), typeof(CodeActivationleft), typeof(BodyPartHitL));
		Side("EnemyR", 3, "EnemyR", typeof(StaticEnemyAIright), typeof(CodeActivationright), typeof(BodyPartHitR));

		// The zombie: faces the truck, patrols while far, and its AI fires minitank bullets when near.
		GameObject zombie = Enemy("Zombie", new Vector3(0, 0, 60), "Untagged");
		GameObject model = Make("ZombieModel", new Vector3(0, 0, 60), zombie.transform);
		model.AddComponent<Animation>();
		var zombieAI = zombie.AddComponent<StaticEnemyAI1>();
		zombieAI.enabled = false;
		zombieAI.model = model.transform;
		zombieAI.enemyForDist = zombie.transform;
		zombieAI.playerForDist = truck.transform;
		zombieAI.runAnim = new AnimationClip { name = "run" };
		zombieAI.attackAnim = new AnimationClip { name = "attack" };
		zombieAI.idleAnim = new AnimationClip { name = "idle" };
		zombieAI.zombieAttack1 = Sound("zombie attack 1");
		zombieAI.zombieAttack2 = Sound("zombie attack 2");
		zombieAI.flamePos = zombieAI.bulletPosition = Make("ZombieMuzzle", new Vector3(0, 0, 58.8f), model.transform).transform;
		zombieAI.flame = Prefab("Spark");
		zombieAI.parachute = Make("Parachute", new Vector3(0, 3, 60), zombie.transform);
		GameObject shot = Prefab("MinitankBullet");
		Sphere(shot, 0.1f);
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<MIniTanksBulletCollision>();
		zombieAI.bullet = shot.transform;
		var patrol = zombie.AddComponent<PatrolBehavior>();
		patrol.waypoints = new[] { Make("Waypoint1", new Vector3(-6, 0, 60)).transform, Make("Waypoint2", new Vector3(6, 0, 60)).transform };
		var switcher = zombie.AddComponent<EnemyScriptActiveDeactive>();
		switcher.patrolScript = patrol;
		switcher.AIscript = zombieAI;
		switcher.player = truck.transform;
		switcher.enemy = zombie.transform;

		string[] surfaces = { "dirt", "metal", "wood", "concrete" };
		float[] across = { -12, -7, 7, 12 };
		for (int i = 0; i < surfaces.Length; i++)
			Sphere(Make("Surface_" + surfaces[i], new Vector3(across[i], 0, 30), null, surfaces[i]), 2);

		// The wave spawner, its twelve enemy prefabs and its eighteen spawn points.
		var waves = Make("WaveSpawner", Vector3.zero).AddComponent<WaveSpawner>();
		for (int i = 1; i <= 12; i++)
		{
			GameObject prefab = Prefab("WaveEnemy" + i);
			prefab.tag = "Enemy";
			typeof(WaveSpawner).GetField("enemy" + i).SetValue(waves, prefab);
		}
		for (int i = 1; i <= 18; i++)
			Make("Enemy_Origin_pt" + i, new Vector3(2 * i - 19, 0, 40));
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.transform.position = position;
		if (parent)
			g.transform.rotation = parent.rotation;
		return g;
	}

	static GameObject Prefab(string name)
	{
		GameObject g = Make(name, Vector3.zero);
		Host.MakePrefab(g);
		return g;
	}

	static GameObject Enemy(string name, Vector3 position, string tag)
	{
		GameObject g = Make(name, position, null, tag);
		g.transform.rotation = Quaternion.Euler(0, 180, 0);
		Sphere(g, 1);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Animator>();
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		return g;
	}

	/// <summary>The three sides' scripts are copies of one another with like-named fields.</summary>
	static void Side(string name, float x, string tag, System.Type ai, System.Type activation, System.Type bodyPart)
	{
		GameObject g = Enemy(name, new Vector3(x, 0, 12), tag);
		g.AddComponent(bodyPart);
		dynamic brain = g.AddComponent(ai), wake = g.AddComponent(activation);
		brain.enabled = false;
		brain.model = brain.enemyForDist = g.transform;
		brain.zombieAttack1 = brain.zombieAttack2 = Sound("zombie attack");
		wake.AIscript = brain;
		wake.enemy = g.transform;
	}

	static SphereCollider Sphere(GameObject g, float radius)
	{
		var sphere = g.AddComponent<SphereCollider>();
		sphere.radius = radius;
		return sphere;
	}

	static AudioClip Sound(string name) => new AudioClip { name = name };

	static Texture Art(string name) => new Texture { name = name };
}
