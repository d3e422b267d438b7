// The game's scenes, built in code from the game's classes and wired as the scene files would wire them.
// Art is blank: plain objects, and materials that are only names.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// LoadScene opens index 3; the level-result buttons use ScreenFade.EndScene 3 (the menu) or 4 (the level again).
	public static readonly string[] BuildList = { "Loading", null, null, "MainMenu", "Mission" };

	// A jump stays up 32 frames of 1.4 each: the race's waypoints stand one jump apart.
	public const float JumpLength = 0.51f;
	public const float JumpDistance = 44.8f;

	/// <summary>
	/// Hands the build list and Build to the engine, then resets it. Reset only records the scene
	/// as pending, so nothing is built until the host's first Engine.Step calls Build with that
	/// name. The default Loading scene then moves on to index 3, MainMenu.
	/// </summary>
	public static void Start(string scene = "Loading")
	{
		Engine.BuildList = BuildList;
		Engine.BuildScene = Build;
		Engine.Reset(scene);
	}

	/// <summary>
	/// Any name other than these three builds an empty scene.
	/// </summary>
	private static void Build(string name)
	{
		if (name == "Loading")
		{
			Make("LoadScene").AddComponent<LoadScene>();
		}
		else if (name == "MainMenu")
		{
			MainMenu();
		}
		else if (name == "Mission")
		{
			Mission();
		}
	}

	/// <summary>
	/// The position is local: with a parent it is an offset from that parent, and without one it is
	/// a world position.
	/// </summary>
	private static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Returns the same object so a call can wrap Make and be chained, as the enemy, waypoint and
	/// finish setups do.
	/// </summary>
	private static GameObject Sphere(GameObject go, float radius, bool trigger = false)
	{
		SphereCollider collider = go.AddComponent<SphereCollider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// A material carries only its name; the tests tell skins apart by material.name, so these
	/// names must stay as they are.
	/// </summary>
	private static Material Skin(string name)
	{
		return new Material { name = name };
	}

	/// <summary>
	/// The panels and MenuPlayer are root objects, so each can be shown or hidden on its own. Three
	/// modes of five levels give fifteen level buttons, and the Unlocked and Locked arrays are
	/// indexed by the zero-based level, not by mode.
	/// </summary>
	private static void MainMenu()
	{
		GameObject menu = Make("MainMenu");
		MainMenuController main = menu.AddComponent<MainMenuController>();
		ModeController modes = menu.AddComponent<ModeController>();
		main.MainMenuPanal = Make("MainMenuPanal");
		main.ModeSelection = Make("ModeSelection");
		main.ExitPanal = Make("ExitPanal");
		main.Loading = Make("Loading");
		main.player = Make("MenuPlayer");
		main.ModeSprits = new GameObject[3];
		main.UnLockLevels = new GameObject[15];
		main.LockLevels = new GameObject[15];
		modes.Modes = new GameObject[3];
		for (int m = 0; m < 3; m++)
		{
			main.ModeSprits[m] = Make("Mode" + (m + 1), main.ModeSelection);
			main.ModeSprits[m].AddComponent<Button>();
			modes.Modes[m] = Make("Mode" + (m + 1) + "Levels");
			// For mode m the levels run from m*5 to m*5+4: with m = 1 that is levels 5 to 9,
			// buttons named "6" to "10", placed at x 0 to 4 by level % 5.
			for (int level = m * 5; level < m * 5 + 5; level++)
			{
				GameObject button = Make((level + 1).ToString(), modes.Modes[m], level % 5);
				button.AddComponent<Button>();
				// Each button holds an "Unlocked" and a "Locked" child, which the tests find by
				// those names.
				main.UnLockLevels[level] = Make("Unlocked", button);
				main.LockLevels[level] = Make("Locked", button);
			}
		}
	}

	/// <summary>
	/// Every level's parts go into this one scene: the HUD, the robot fight, the dog race and the
	/// obstacle stream.
	/// </summary>
	private static void Mission()
	{
		// The HUD and the level-result panels.
		GameObject hud = Make("GamePlay");
		GameObject carControl = Make("CarControl", hud);
		GameObject robotControl = Make("RobotControl", hud);
		GameObject hand = Make("Hand", hud);
		Image health = Make("HealthBar", hud).AddComponent<Image>();
		Text targetText = Make("TargetText", hud).AddComponent<Text>();
		Text distanceText = Make("DistanceText", hud).AddComponent<Text>();
		GameObject radarPanel = Make("Radar", hud);
		GameObject complete = Make("LevelComplete");
		GameObject failed = Make("LevelFailed");
		complete.SetActive(false);
		failed.SetActive(false);
		Image fadeImage = Make("FadeImg").AddComponent<Image>();

		// Prefabs.
		GameObject blip = Engine.MakePrefab(Make("Blip"));
		// The spark gets its LifeObject before MakePrefab, so every clone carries it; the same
		// object is kept as the bullets' spark.
		GameObject spark = Make("Spark");
		spark.AddComponent<LifeObject>();
		Engine.MakePrefab(spark);
		// Components are added before MakePrefab so the prefab takes them out of the scene along
		// with the object.
		GameObject bullet = Sphere(Make("Bullet"), 0.5f);
		MoveBullet moveBullet = bullet.AddComponent<MoveBullet>();
		moveBullet.spark = spark;
		moveBullet.movementSpeed = 40f;
		Engine.MakePrefab(bullet);
		GameObject slowBullet = Sphere(Make("AS_Bullet 1"), 1f);
		slowBullet.AddComponent<Rigidbody>();
		SlowMotionController slowMotion = slowBullet.AddComponent<SlowMotionController>();
		slowMotion.speed = 5f;
		slowMotion.chngPvt = 1.6f;
		slowMotion.length = 100f;
		slowMotion.DecayDuration = 2f;
		// Blood is made and taken out of the scene in one step; only the kill-shot bullet refers
		// to it.
		slowMotion.Blood = Engine.MakePrefab(Make("Blood"));
		Engine.MakePrefab(slowBullet);
		GameObject enemyBullet = Sphere(Make("EnemyBullet"), 0.5f);
		enemyBullet.AddComponent<MoveBulletEnemy>().spark = spark;
		Engine.MakePrefab(enemyBullet);

		// The camera, the car and the robot.
		GameObject camera = Make("Main Camera", null, 0f, 6.5f, -14f);
		// The camera starts 14 behind and 6.5 above the origin, the distance and height given to
		// the follower below. That is where the follower would hold it behind a car at the origin
		// facing +z.
		camera.tag = "MainCamera";
		GameObject car = Make("Car");
		// The robot starts at x 10 with a sphere of radius 2, apart from the car at the origin.
		GameObject robot = Sphere(Make("Robot", null, 10f), 2f);
		robot.tag = "Robot";
		Animator animator = robot.AddComponent<Animator>();
		PlayerRayController ray = robot.AddComponent<PlayerRayController>();
		ray.Targettext = targetText;
		ray.DistanceText = distanceText;
		ray.chngPvt = 1f;
		ray.length = 100f;
		ray.NormalCamera = camera;
		Gun gun = robot.AddComponent<Gun>();
		gun.Bullet = bullet;
		gun.SlowMotionBullet = slowBullet;
		// The muzzle sits 1.5 right, 1 up and 3 ahead of the robot, in the robot's local space.
		gun.Muzzle = Make("Muzzle", robot, 1.5f, 1f, 3f).transform;
		// PlayerMovement lives on the HUD's RobotControl, not on the robot, and reaches the robot
		// through its fields. It is only stepped while RobotControl is active.
		PlayerMovement movement = robotControl.AddComponent<PlayerMovement>();
		movement.Player = animator;
		movement.Robot = robot;
		movement.speed = 10f;
		movement.turnSpeed = 90f;

		PlayerManager manager = camera.AddComponent<PlayerManager>();
		manager.Car = car;
		manager.Robot = robot;
		// The four targets are children of the car and the robot, so they move with them. The
		// fixed positions sit 8 behind and 3 above the car, and 16 behind and 6 above the robot.
		manager.CarTarget = Make("CarTarget", car).transform;
		manager.CartargetFixedPosition = Make("CarFixedPosition", car, 0f, 3f, -8f).transform;
		manager.RobotTarget = Make("RobotTarget", robot).transform;
		manager.RobottargetFixedPosition = Make("RobotFixedPosition", robot, 0f, 6f, -16f).transform;
		manager.CarControl = carControl;
		manager.RobotControl = robotControl;
		manager.Hand = hand;
		manager.healthbar = health;
		camera.AddComponent<ScreenFade>().FadeImg = fadeImage;
		RadarSystem radar = camera.AddComponent<RadarSystem>();
		radar.Player = car;
		radar.Blip = blip;
		radar.Radar = radarPanel.transform;
		radar.Scale = 0.5f;
		// The follower starts on the car's targets, the same two transforms PlayerManager holds.
		EVP.VehicleCameraController follow = camera.AddComponent<EVP.VehicleCameraController>();
		follow.target = manager.CarTarget;
		follow.targetFixedPosition = manager.CartargetFixedPosition;
		follow.smoothFollowSettings.distance = 14f;
		follow.smoothFollowSettings.height = 6.5f;
		GamPlayController play = camera.AddComponent<GamPlayController>();
		play.GamePlay = hud;
		play.LevelComplete = complete;
		play.LevelFailed = failed;

		// Two enemies, each with a turret: its second child is the EnemyChild collider, its fourth is hidden.
		for (int i = 0; i < 2; i++)
		{
			// Enemy i sits at (60i, 0, 60 - 60i): Enemy1 at (0, 0, 60) and Enemy2 at (60, 0, 0),
			// each with a radius-3 sphere.
			GameObject enemy = Sphere(Make("Enemy" + (i + 1), null, i * 60f, 0f, 60f - i * 60f), 3f);
			enemy.tag = "Enemy";
			enemy.AddComponent<EnemyHealthController>();
			enemy.AddComponent<CharterScript>().Robot = robot;
			GameObject turret = Make("Turret", enemy);
			RotateTurret rotate = turret.AddComponent<RotateTurret>();
			rotate.Robot = robot;
			rotate.Bullet = enemyBullet;
			// Children take their index in the order they are made: Base 0, EnemyChild 1, Muzzle
			// 2, Wreck 3. Making another child ahead of Wreck would shift which one is fourth.
			Make("Base", turret);
			Sphere(Make("EnemyChild", turret, 0f, 2.6f, 1.5f), 1.4f).tag = "EnemyChild";
			rotate.Muzzle = Make("Muzzle", turret, 0f, 0f, 4f).transform;
			Make("Wreck", turret).SetActive(false);
			// The turret is turned toward the robot's start at build time, after the enemy is
			// placed, since LookAt works from the turret's world position.
			turret.transform.LookAt(robot.transform.position);
		}

		// The dog race: the dog, its camera views, the waypoints, the finish and the racing dog on its path.
		GameObject dog = Make("Dog", null, 200f);
		// The dog stands at x 200, away from the fight.
		dog.tag = "Player";
		dog.AddComponent<PlayeManager>().SecondDog = Skin("SecondDog");
		Animation dogAnimation = dog.AddComponent<Animation>();
		// Indexing the Animation by "Jump" creates that clip's state, and its length is set here.
		dogAnimation["Jump"].length = JumpLength;
		dog.AddComponent<CharacterController>().radius = 1f;
		Make("polySurface1", dog).AddComponent<SkinnedMeshRenderer>().material = Skin("Dog");
		// The three views are children of the dog, so each one follows it: in front, to the right,
		// and above and behind.
		play.CameraViews = new[] { Make("View1", dog, 0f, 2f, 6f).transform, Make("View2", dog, 6f, 3f, 0f).transform, Make("View3", dog, 0f, 8f, -2f).transform };

		GameObject track = Make("Track");
		Level2controller race = track.AddComponent<Level2controller>();
		race.Mat1 = Skin("WayPointOff");
		race.Mat2 = Skin("WayPointLit");
		race.DogDust = Skin("DogDust");
		// No cars take part in the race; thirteen waypoints do.
		race.Cars = new GameObject[0];
		race.Waypoints = new GameObject[13];
		GameObject holder = Make("WayPoints", track);
		for (int i = 0; i < 13; i++)
		{
			// Waypoint i sits at z = -44.8 × (i + 1): WayPoint1 at -44.8 and WayPoint13 at -582.4.
			// Each is a trigger of radius 8, one jump apart.
			GameObject waypoint = Sphere(Make("WayPoint" + (i + 1), holder, 200f, 0f, -JumpDistance * (i + 1)), 8f, true);
			waypoint.tag = "WayPoint";
			waypoint.AddComponent<MeshRenderer>();
			waypoint.AddComponent<OnTriggerController>().fireworks = new GameObject[0];
			race.Waypoints[i] = waypoint;
		}
		// The finish, at z = -44.8 × 14 = -627.2, is one jump past the last waypoint: a trigger of
		// radius 10 with one fireworks child.
		GameObject finish = Sphere(Make("Finish", null, 205f, 0f, -JumpDistance * 14), 10f, true);
		finish.AddComponent<OnTriggerController>().fireworks = new[] { Make("Fireworks", finish) };

		GameObject path = Make("RacePath");
		path.AddComponent<PathShow>();
		Transform[] points = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// The three points divide the run to the finish line in thirds: z is about -209.1,
			// -418.1 and -627.2, all at x 210.
			points[i] = Make("Point" + (i + 1), path, 210f, 0f, -JumpDistance * 14 * (i + 1) / 3).transform;
		}
		// The racing dog starts at (210, 0, 0), in line with its path points.
		GameObject rival = Sphere(Make("RacingDog", null, 210f), 1f);
		rival.tag = "RacingCar";
		hoMove mover = rival.AddComponent<hoMove>();
		mover.waypoints = points;
		mover.speed = 30f;
		rival.AddComponent<RaceController>();
		rival.AddComponent<Animation>();

		// The obstacle stream: a generator, and a child that hands the work between its own generator and it.
		GameObject[] obstacles = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			obstacles[i] = Make("Obstacle" + (i + 1));
			obstacles[i].AddComponent<PrefebController>();
			Engine.MakePrefab(obstacles[i]);
		}
		// The stream sits at z 1000, with its spawn point 400 along x from it.
		GameObject stream = Make("ObstacleStream", null, 0f, 0f, 1000f);
		GameObject parent = Make("ObstacleParent", stream);
		GameObject spawn = Make("SpawnPoint", stream, 400f);
		// Both generators share one parent and one spawn point, so their obstacles land in the
		// same place; only the outer one starts enabled.
		Generator(stream, obstacles, parent, spawn);
		GameObject second = Make("SecondStream", stream);
		Generator(second, obstacles, parent, spawn).enabled = false;
		// GenerateTime 10 is the handover period, which the tests see as a swap every 10 seconds.
		second.AddComponent<PrefebControl>().GenerateTime = 10f;

		// The windmill at x -50 spins about y.
		Make("Windmill", null, -50f).AddComponent<RotationObject>().yRotation = true;
	}

	/// <summary>
	/// Each generator gets all four obstacle prefabs and a single interval of 3 seconds.
	/// </summary>
	private static PrefebGenerator Generator(GameObject go, GameObject[] obstacles, GameObject parent, GameObject spawn)
	{
		PrefebGenerator generator = go.AddComponent<PrefebGenerator>();
		generator.prefeb = obstacles;
		generator.timeInstantiate = new[] { 3f };
		generator.ParentPrefeb = parent;
		generator.PrefebPostion = spawn;
		return generator;
	}
}
