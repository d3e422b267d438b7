/*
 * Runs the example game from start to finish on the stubbed engine. Each test goes through Open,
 * which sets GlobalGameHandler.LevelNo, resets the engine through Scenes.Start, stores LevelOpen
 * and waits so the first frame builds the scene. It then feeds command strings to Program.Run and
 * reads the results back through Engine.Objects, the game's static fields, PlayerPrefs and
 * Time.timeScale. All of that state is static, so tests run one at a time and each one rebuilds
 * its own scene first. Get, Shown and Text look objects up by name among those still in the scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds a fresh scene with the example's scene code and plays it with the example's commands.
public class GameTests
{
	/// <summary>
	/// The engine's Debug writes to standard error, so each test starts with that log dropped; a
	/// test that checks the log swaps in its own writer.
	/// </summary>
	public GameTests()
	{
		Console.SetError(TextWriter.Null);
	}

	private static void Play(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>
	/// LevelNo is set before Scenes.Start because Reset does not touch GlobalGameHandler. The
	/// LevelOpen pref is set after it because Reset deletes every pref. The 0.1-second wait lets
	/// the first frame load the scene and run Start with that pref in place.
	/// </summary>
	private static void Open(string scene, int levelNo = 0, int levelOpen = 1)
	{
		GlobalGameHandler.LevelNo = levelNo;
		Scenes.Start(scene);
		Play("prefs LevelOpen " + levelOpen, "wait 0.1");
	}

	// The mission with the robot out, at the car's place, and its controls back.
	private static void Robot(int levelNo = 0)
	{
		Open("Mission", levelNo);
		// The 2.1-second wait goes past the 2 seconds after which CarAndRobotTakeEachOthersPlace
		// sees the robot controls back.
		Play("click PlayerManager.SetPostionRobot", "wait 2.1");
	}

	private static GameObject Get(string name)
	{
		// First throws when no in-scene object has the name, so a destroyed object or a prefab is
		// never found.
		return Engine.Objects.First(go => go.name == name);
	}

	private static bool Shown(string name)
	{
		// False both for an object still in the scene but inactive and for one no longer in it.
		return Engine.Objects.Any(go => go.name == name && go.activeInHierarchy);
	}

	private static string Text(string name)
	{
		return Get(name).GetComponent<Text>().text;
	}

	private static bool Near(Vector3 a, Vector3 b)
	{
		// The 0.05 margin absorbs float error from rotations and per-frame steps.
		return Vector3.Distance(a, b) < 0.05f;
	}

	private static float Health(string enemy)
	{
		return Get(enemy).GetComponent<EnemyHealthController>().healthValue;
	}

	[Fact]
	public void StartUpOpensTheMainMenu()
	{
		// The default scene is Loading, whose LoadScene opens index 3, MainMenu, within the first
		// 0.05 seconds.
		Scenes.Start();
		Play("wait 0.05");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void MainMenuScreensAndAds()
	{
		// Reads the log to see the ad stubs' lines: the banner on opening and the interstitial
		// after going back.
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Open("MainMenu");
		Assert.True(Shown("MainMenuPanal") && Shown("MenuPlayer"));
		Assert.Contains("banner", log.ToString());
		Play("click MainMenuController.OnPlayButtonPress", "wait 0.1");
		Assert.True(Shown("ModeSelection") && !Shown("MainMenuPanal") && !Shown("MenuPlayer"));
		Play("click MainMenuController.OnBackButtonPress", "wait 0.1");
		Assert.True(Shown("MainMenuPanal") && !Shown("ModeSelection") && Shown("MenuPlayer"));
		Assert.Contains("interstitial", log.ToString());
		Play("click MainMenuController.OnExitYesButtonPress");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EscapeMovesBetweenMenuExitAndSelection()
	{
		Open("MainMenu");
		Play("key Escape");
		Assert.True(Shown("ExitPanal") && !Shown("MainMenuPanal"));
		Play("key Escape");
		Assert.True(Shown("MainMenuPanal") && !Shown("ExitPanal"));
		Play("click MainMenuController.OnPlayButtonPress", "key Escape");
		Assert.True(Shown("MainMenuPanal") && !Shown("ModeSelection"));
	}

	[Fact]
	public void SavedProgressUnlocksLevels()
	{
		Open("MainMenu", 0, 7);
		// With LevelOpen 7, the seventh button shows Unlocked and the eighth shows Locked.
		Assert.True(Get("7").transform.FindChild("Unlocked").gameObject.activeSelf && !Get("7").transform.FindChild("Locked").gameObject.activeSelf);
		Assert.True(Get("8").transform.FindChild("Locked").gameObject.activeSelf && !Get("8").transform.FindChild("Unlocked").gameObject.activeSelf);
	}

	[Fact]
	public void ProgressIsClampedAndOpensModesAtItsThresholds()
	{
		// LevelOpen saved, LevelOpen kept, mode buttons open
		foreach (int[] c in new[] { new[] { 0, 1, 1 }, new[] { 5, 5, 1 }, new[] { 6, 6, 2 }, new[] { 11, 11, 3 }, new[] { 16, 15, 3 } })
		{
			Open("MainMenu", 0, c[0]);
			Assert.Equal(c[1], PlayerPrefs.GetInt("LevelOpen"));
			Assert.Equal(c[2], Engine.Objects.Count(go => go.GetComponent<Button>() != null && go.name.StartsWith("Mode") && go.GetComponent<Button>().interactable));
			Assert.Equal(c[1], Engine.Objects.Count(go => go.name == "Unlocked" && go.activeSelf));
		}
	}

	[Fact]
	public void ModeSelectionShowsOnlyThatModesLevels()
	{
		Open("MainMenu", 0, 15);
		// SelectModeNo is zero-based, so 2 shows Mode3Levels.
		Play("click MainMenuController.OnPlayButtonPress", "click ModeController.SelectModeNo 2");
		Assert.True(!Shown("Mode1Levels") && !Shown("Mode2Levels") && Shown("Mode3Levels") && !Shown("ModeSelection"));
		Play("click ModeController.BackToModeSelection");
		Assert.True(!Shown("Mode1Levels") && !Shown("Mode2Levels") && !Shown("Mode3Levels") && Shown("ModeSelection"));
	}

	[Fact]
	public void LevelSelectionLoadsTheMission()
	{
		Open("MainMenu", 0, 3);
		// The button number is one-based and LevelNo is zero-based: level 3 gives LevelNo 2. With
		// LevelOpen 3 this is the last open level, while 4 is refused in the next test.
		Play("click MainMenuController.OnPlayButtonPress", "click ModeController.SelectModeNo 0", "click MainMenuController.LevelSelectButtonPress 3");
		Assert.True(Shown("Loading"));
		Assert.Equal(2, GlobalGameHandler.LevelNo);
		Play("wait 0.1");
		Assert.Equal("Mission", Engine.SceneName);
	}

	[Fact]
	public void ALockedLevelIsRefused()
	{
		Open("MainMenu", 0, 3);
		Play("click MainMenuController.OnPlayButtonPress", "click ModeController.SelectModeNo 0", "click MainMenuController.LevelSelectButtonPress 4", "wait 0.1");
		Assert.False(Shown("Loading"));
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void LinksOpenTheStorePagesAndTheFeedbackMail()
	{
		Open("MainMenu");
		Play("click MainMenuController.OnMoreAppsButtonPress", "click MainMenuController.moNSTERtRUCK", "click MainMenuController.OnFeedbackButtonPress");
		Assert.StartsWith("https://play.google.com/store/apps/developer", Application.openedURLs[0]);
		Assert.StartsWith("https://play.google.com/store/apps/details", Application.openedURLs[1]);
		Assert.StartsWith("mailto:", Application.openedURLs[2]);
	}

	[Fact]
	public void ScreenFadeGoesBlackAndBackAndEndsTheScene()
	{
		Open("Mission");
		Image fade = Get("FadeImg").GetComponent<Image>();
		Play("click ScreenFade.FadeScreen");
		// Fading in starts from full black and is clear by 3 seconds.
		Assert.Equal(1f, fade.color.a);
		Play("wait 3");
		Assert.Equal(0f, fade.color.a);
		// EndScene 3 loads index 3, MainMenu, only after the fade: the scene is still Mission at 1
		// second and the menu by 2.5.
		Play("click ScreenFade.EndScene 3", "wait 1");
		Assert.True(fade.color.a > 0.5f);
		Assert.Equal("Mission", Engine.SceneName);
		Play("wait 1.5");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void CarAndRobotTakeEachOthersPlace()
	{
		Open("Mission");
		GameObject car = Get("Car"), robot = Get("Robot");
		// Turning the car 30° makes the swap check rotation as well as position.
		car.transform.Rotate(0f, 30f, 0f);
		Play("wait 0.1", "click PlayerManager.SetPostionRobot", "wait 0.1");
		Assert.Equal(car.transform.position, robot.transform.position);
		Assert.Equal(car.transform.rotation, robot.transform.rotation);
		// The camera follows the robot from 28.4 back and 10.6 up, unlike the car's 14 and 6.5
		// checked at the end.
		Assert.True(Near(Get("Main Camera").transform.position, robot.transform.position - robot.transform.forward * 28.4f + Vector3.up * 10.6f));
		Assert.True(Shown("Hand") && !Shown("CarControl") && !Shown("RobotControl"));
		Play("wait 2");
		Assert.True(Shown("RobotControl"));
		Play("click PlayerMovement.OnBtnForwardUp true", "wait 1", "click PlayerMovement.OnBtnForwardUp false");
		// The half-second turn and the wait leave time for the Hand to hide before the radar
		// check.
		Play("click PlayerMovement.OnBtnRightDown true", "wait 0.5", "click PlayerMovement.OnBtnRightDown false", "wait 2.5");
		Assert.False(Shown("Hand"));
		Vector3 enemy = Get("Enemy1").transform.position - robot.transform.position;
		// The radar maps an enemy's offset from the robot in x and z to the blip's x and y at
		// Scale 0.5: an enemy 60 straight ahead would give a blip at (0, 30).
		Assert.True(Near(Get("Radar").transform.GetChild(0).localPosition, new Vector3(enemy.x, enemy.z, 0f) * 0.5f));
		Play("click PlayerManager.SetPostionCar", "wait 0.1");
		Assert.True(Shown("Car") && !Shown("Robot"));
		Assert.Equal(robot.transform.position, car.transform.position);
		Assert.Equal(robot.transform.rotation, car.transform.rotation);
		Assert.True(Near(Get("Main Camera").transform.position, car.transform.position - car.transform.forward * 14f + Vector3.up * 6.5f));
		Play("wait 2");
		Assert.True(Shown("CarControl"));
	}

	[Fact]
	public void HealthBarShowsDamageAndZeroHealthEndsTheLevel()
	{
		Open("Mission");
		// damage_player is the health left out of 100: 40 fills the bar to 0.4, and 0 ends the
		// level as failed.
		GlobalGameHandler.damage_player = 40f;
		Play("wait 0.1");
		Assert.Equal(0.4f, Get("HealthBar").GetComponent<Image>().fillAmount, 3);
		Assert.False(GlobalGameHandler.LevelOverFlag);
		GlobalGameHandler.damage_player = 0f;
		Play("wait 0.1");
		Assert.True(GlobalGameHandler.LevelOverFlag && Shown("LevelFailed") && !Shown("GamePlay"));
	}

	[Fact]
	public void TheRobotWalksAndTurnsWhileAButtonIsHeld()
	{
		Robot();
		Transform robot = Get("Robot").transform;
		Animator animator = robot.GetComponent<Animator>();
		Play("click PlayerMovement.OnBtnForwardUp true", "wait 1");
		Assert.True(animator.enabled);
		Play("click PlayerMovement.OnBtnForwardUp false");
		Assert.False(animator.enabled);
		Play("click PlayerMovement.OnBtnRightDown true", "wait 1", "click PlayerMovement.OnBtnRightDown false");
		Play("click PlayerMovement.OnBtnReverseDown true", "wait 1", "click PlayerMovement.OnBtnReverseDown false");
		Play("click PlayerMovement.OnBtnLeftDown true", "wait 0.5", "click PlayerMovement.OnBtnLeftDown false");
		// With speed 10 and turnSpeed 90 from the scene: 1 s forward from the origin reaches (0,
		// 0, 10), 1 s right turns to face +x, 1 s reverse reaches (-10, 0, 10), and 0.5 s left
		// ends at 45°, facing (0.71, 0, 0.71).
		Assert.True(Vector3.Distance(robot.position, new Vector3(-10f, 0f, 10f)) < 0.5f);
		Assert.True(Vector3.Distance(robot.forward, new Vector3(0.71f, 0f, 0.71f)) < 0.05f);
		Assert.False(animator.enabled);
	}

	[Fact]
	public void TargetingTagsAnEnemyAhead()
	{
		Robot();
		Assert.Equal("TAGGING TARGET", Text("TargetText"));
		Assert.Equal("Distance 58 Yards", Text("DistanceText"));
		// A 45° turn left takes Enemy1 out of the ray, which clears both texts.
		Play("click PlayerMovement.OnBtnLeftDown true", "wait 0.5", "click PlayerMovement.OnBtnLeftDown false", "wait 0.1");
		Assert.Equal("", Text("TargetText"));
		Assert.Equal("", Text("DistanceText"));
		Assert.False(Gun.SlowDetectionBullet);
	}

	[Fact]
	public void TheKillShotIsArmedOnlyOnTheLastTarget()
	{
		Robot();
		Assert.False(Gun.SlowDetectionBullet);
		Play("click Gun.Fire", "wait 0.1");
		Assert.True(Shown("Bullet(Clone)") && !Shown("AS_Bullet 1(Clone)"));
		// Zeroing Enemy2 leaves one target, which arms the kill shot.
		Get("Enemy2").GetComponent<EnemyHealthController>().healthValue = 0f;
		Play("wait 0.1");
		Assert.Equal(1, GlobalGameHandler.LevelTargetCount);
		Assert.True(Gun.SlowDetectionBullet);
		Assert.Equal(57.2f, Get("Robot").GetComponent<PlayerRayController>().GetHitPoint().z, 1);
	}

	[Fact]
	public void BulletsDamageEnemiesAndTheLastOneDownWinsTheLevel()
	{
		Robot();
		Play("click Gun.Fire", "wait 0.1");
		Assert.True(Shown("Bullet(Clone)"));
		Play("wait 1.5");
		// Level 0 deals 5 a bullet, so one hit leaves 95; by then the bullet is gone and its spark
		// is shown.
		Assert.Equal(95f, Health("Enemy1"));
		Assert.True(Shown("Spark(Clone)") && !Shown("Bullet(Clone)"));
		Get("Enemy1").GetComponent<EnemyHealthController>().healthValue = 5f;
		Play("click Gun.Fire", "wait 1.5");
		Assert.False(Shown("Enemy1"));
		Assert.Equal(1, GlobalGameHandler.LevelTargetCount);
		Assert.False(GlobalGameHandler.LevelSuccessFlag);
		// Turned away, the shot hits nothing: the bullet is still up at 9.9 seconds and gone by
		// 10.1.
		Play("click PlayerMovement.OnBtnLeftDown true", "wait 0.5", "click PlayerMovement.OnBtnLeftDown false", "click Gun.Fire", "wait 9.9");
		Assert.True(Shown("Bullet(Clone)"));
		Play("wait 0.2");
		Assert.False(Shown("Bullet(Clone)"));
		Get("Enemy2").GetComponent<EnemyHealthController>().healthValue = 0f;
		Play("wait 0.1");
		Assert.True(GlobalGameHandler.LevelSuccessFlag && Shown("LevelComplete"));
	}

	[Fact]
	public void BulletDamageFollowsTheLevel()
	{
		// LevelNo, damage: MoveBullet's table beside level 0's 5
		foreach (int[] c in new[] { new[] { 5, 2 }, new[] { 6, 4 }, new[] { 10, 5 }, new[] { 12, 10 } })
		{
			Robot(c[0]);
			Play("click Gun.Fire", "wait 1.5");
			Assert.Equal(100f - c[1], Health("Enemy1"));
		}
	}

	[Fact]
	public void TurretsTurnToTheRobotAndTheirHitsShowOnTheHealthBar()
	{
		Robot();
		Assert.True(Near(Get("Enemy1").transform.FindChild("Turret").forward, new Vector3(0f, 0f, -1f)));
		Assert.True(Near(Get("Enemy1").transform.forward, new Vector3(0f, 0f, -1f)));
		Play("wait 3");
		// Two turrets take 10 in 3 seconds at level 0, which is 5 a hit by the sum in
		// EnemyBulletDamageFollowsTheLevel; the bar shows 0.9.
		Assert.Equal(90f, GlobalGameHandler.damage_player);
		Assert.Equal(0.9f, Get("HealthBar").GetComponent<Image>().fillAmount, 3);
	}

	[Fact]
	public void EnemyBulletDamageFollowsTheLevel()
	{
		// LevelNo, damage of each hit (two turrets hit at once)
		foreach (int[] c in new[] { new[] { 3, 4 }, new[] { 5, 8 }, new[] { 11, 6 } })
		{
			Robot(c[0]);
			Play("wait 3");
			Assert.Equal(100f - 2 * c[1], GlobalGameHandler.damage_player);
		}
	}

	[Fact]
	public void TheKillShotSlowsTimeAndStopsTheLastTurret()
	{
		Robot();
		Get("Enemy2").GetComponent<EnemyHealthController>().healthValue = 0f;
		Play("wait 0.1", "click Gun.Fire", "wait 0.1");
		// The kill shot drops timeScale to 0.1 and stops the last enemy's CharterScript.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.False(Get("Enemy1").GetComponent<CharterScript>().enabled);
		Transform bullet = Get("AS_Bullet 1(Clone)").transform;
		Play("wait 6");
		Assert.True(Shown("Blood(Clone)"));
		Transform turret = Get("Enemy1").transform.FindChild("Turret");
		Assert.False(turret.GetComponent<RotateTurret>().enabled);
		// Later the scale is 0.3, the bullet has stopped short of z 57 and the turret's fourth
		// child is still hidden. Six seconds after that, time is back to 1 and the child shows.
		Play("wait 12");
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(bullet.position.z < 57f);
		Assert.False(turret.GetChild(3).gameObject.activeSelf);
		Play("wait 6");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(turret.GetChild(3).gameObject.activeSelf);

		// Aimed at the target's edge, the shot misses every enemy part: time runs again when it is gone.
		Robot();
		Get("Enemy2").GetComponent<EnemyHealthController>().healthValue = 0f;
		// At speed 10, 3 s forward moves the robot 30 ahead, and 0.05 s at 90°/s turns it 4.5°
		// right, aiming the shot at the target's edge.
		Play("click PlayerMovement.OnBtnForwardUp true", "wait 3", "click PlayerMovement.OnBtnForwardUp false");
		Play("click PlayerMovement.OnBtnRightDown true", "wait 0.05", "click PlayerMovement.OnBtnRightDown false");
		Play("wait 0.1", "click Gun.Fire", "wait 0.1");
		Assert.Equal(0.1f, Time.timeScale);
		// After 100 seconds neither the bullet nor any blood is left.
		Play("wait 100");
		Assert.False(Shown("AS_Bullet 1(Clone)") || Shown("Blood(Clone)"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheDogJumpsAheadAndTheCameraChangesView()
	{
		Open("Mission", 3);
		GameObject dog = Get("Dog");
		Animation animation = dog.GetComponent<Animation>();
		// J starts a jump: the dog is past z -10 at 0.3 s, and by 0.6 s it is idle again exactly
		// one JumpDistance, -44.8, along z.
		Play("key J", "wait 0.3");
		Assert.Equal("Jump", animation.playing);
		Assert.Equal(WrapMode.Once, animation.wrapMode);
		Assert.True(dog.transform.position.z < -10f);
		Play("wait 0.3");
		Assert.Equal("idle", animation.playing);
		Assert.Equal(-Scenes.JumpDistance, dog.transform.position.z, 1);
		Play("key K");
		// K switches the follower to View2 and the dog's skin to SecondDog.
		Assert.Same(Get("View2").transform, Get("Main Camera").GetComponent<EVP.VehicleCameraController>().target);
		Assert.Equal("SecondDog", Get("polySurface1").GetComponent<SkinnedMeshRenderer>().material.name);
	}

	[Fact]
	public void TheCameraViewsWrapAfterTheThird()
	{
		Open("Mission");
		EVP.VehicleCameraController follow = Get("Main Camera").GetComponent<EVP.VehicleCameraController>();
		// Two presses reach View3; the third wraps back to View1 and to the Dog skin.
		Play("key K", "key K");
		Assert.Same(Get("View3").transform, follow.target);
		Play("key K");
		Assert.Same(Get("View1").transform, follow.target);
		Assert.Equal("Dog", Get("polySurface1").GetComponent<SkinnedMeshRenderer>().material.name);
	}

	[Fact]
	public void TheDogWinsTheRaceAfterThirteenWaypoints()
	{
		Open("Mission", 1);
		// Only the next waypoint is lit and enabled: after the first jump WayPoint1 is gone,
		// WayPoint2 is lit and WayPoint3 is still off.
		Assert.Equal("WayPointLit", Get("WayPoint1").GetComponent<MeshRenderer>().material.name);
		Play("key J", "wait 0.6");
		Assert.Equal(1, Level2controller.WayCount);
		Assert.False(Shown("WayPoint1"));
		Assert.True(Get("WayPoint2").GetComponent<SphereCollider>().enabled && !Get("WayPoint3").GetComponent<SphereCollider>().enabled);
		Assert.Equal("WayPointLit", Get("WayPoint2").GetComponent<MeshRenderer>().material.name);
		Assert.Equal("WayPointOff", Get("WayPoint3").GetComponent<MeshRenderer>().material.name);
		// Thirteen more jumps, fourteen in all, reach the thirteen waypoints and then the finish
		// at 14 × 44.8.
		for (int i = 1; i < 14; i++) Play("key J", "wait 0.6");
		Assert.Equal(13, Level2controller.WayCount);
		Assert.True(Shown("Fireworks") && !Shown("GamePlay"));
		Assert.Equal("idle", Get("Dog").GetComponent<Animation>().playing);
		// Success comes between 4.8 and 5.1 seconds after the finish.
		Play("wait 4.8");
		Assert.False(GlobalGameHandler.LevelSuccessFlag);
		Play("wait 0.3");
		Assert.True(GlobalGameHandler.LevelSuccessFlag);
	}

	[Fact]
	public void TheRacingDogWinsWhenTheDogWaits()
	{
		Open("Mission", 1);
		Assert.Equal("Run2", Get("RacingDog").GetComponent<Animation>().playing);
		// At speed 30 the racing dog covers the 627.2 to its last point in about 20.9 s, so by 22
		// s it has stopped and idles; the level fails within 2 s more.
		Play("wait 22");
		Assert.Equal(0f, Get("RacingDog").GetComponent<hoMove>().speed);
		Assert.Equal("idle2", Get("RacingDog").GetComponent<Animation>().playing);
		Assert.False(GlobalGameHandler.LevelOverFlag);
		Play("wait 2");
		Assert.True(GlobalGameHandler.LevelOverFlag && Shown("LevelFailed"));
	}

	[Fact]
	public void TheFinishCountsOnlyAfterThirteenWaypointsInTheRaceLevel()
	{
		// LevelNo, WayCount, fireworks
		foreach (int[] c in new[] { new[] { 1, 12, 0 }, new[] { 1, 13, 1 }, new[] { 2, 13, 0 } })
		{
			// For example, { 1, 12, 0 }: one waypoint short, the finish does nothing; { 2, 13, 0
			// }: any level other than 1 ignores the finish.
			Open("Mission", c[0]);
			Level2controller.WayCount = c[1];
			Get("Dog").transform.position = Get("Finish").transform.position;
			Play("wait 0.1");
			Assert.Equal(c[2] == 1, Shown("Fireworks"));
			Assert.Equal(c[2] == 1 ? "idle" : null, Get("Dog").GetComponent<Animation>().playing);
		}
		Assert.Equal("DogDust", Get("polySurface1").GetComponent<SkinnedMeshRenderer>().material.name);
	}

	[Fact]
	public void ALevelStartsClearedAndSuccessOpensTheNextLevel()
	{
		// The flags are set beforehand so the test shows that Open clears them.
		GlobalGameHandler.LevelSuccessFlag = GlobalGameHandler.LevelOverFlag = GlobalGameHandler.LevelPauseFlag = true;
		GlobalGameHandler.damage_player = 0f;
		Open("Mission", 3, 4);
		Assert.False(GlobalGameHandler.LevelSuccessFlag || GlobalGameHandler.LevelOverFlag || GlobalGameHandler.LevelPauseFlag);
		Assert.Equal(100f, GlobalGameHandler.damage_player);
		Assert.Equal(2, GlobalGameHandler.LevelTargetCount);
		Assert.True(Shown("GamePlay") && !Shown("LevelComplete") && !Shown("LevelFailed"));
		GlobalGameHandler.LevelSuccessFlag = true;
		Play("wait 0.1");
		Assert.True(Shown("LevelComplete") && !Shown("GamePlay"));
		// Winning LevelNo 3 raises LevelOpen to 5, which is LevelNo + 2.
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
		Play("click ScreenFade.EndScene 3", "wait 2.5");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void LevelOpenIsNeverLoweredNorAbove15()
	{
		// LevelNo, LevelOpen before, after
		foreach (int[] c in new[] { new[] { 1, 10, 10 }, new[] { 14, 14, 15 } })
		{
			Open("Mission", c[0], c[1]);
			GlobalGameHandler.LevelSuccessFlag = true;
			Play("wait 0.1");
			Assert.Equal(c[2], PlayerPrefs.GetInt("LevelOpen"));
		}
	}

	[Fact]
	public void ObstaclesAppearAtTheLevelsHeightsDriftLeftAndExpire()
	{
		Open("Mission");
		Transform parent = Get("ObstacleParent").transform;
		Transform first = parent.GetChild(0);
		float x = first.localPosition.x;
		Play("wait 6");
		// In 6 seconds the parent gathers 8 obstacles, each at a height between -185 and 45.
		Assert.Equal(8, parent.childCount);
		for (int i = 0; i < parent.childCount; i++)
		{
			Assert.InRange(parent.GetChild(i).localPosition.y, -185f, 45f);
		}
		Assert.True(first.localPosition.x < x - 2f);
		// The first obstacle leaves its parent between 24.8 and 25.1 seconds.
		Play("wait 18.8");
		Assert.Equal(parent, first.parent);
		Play("wait 0.3");
		Assert.Null(first.parent);
	}

	[Fact]
	public void PrefebControlHandsTheWorkOverEveryGenerateTime()
	{
		Open("Mission");
		PrefebGenerator outer = Get("ObstacleStream").GetComponent<PrefebGenerator>(), inner = Get("SecondStream").GetComponent<PrefebGenerator>();
		Assert.True(outer.enabled && !inner.enabled);
		// The generators swap after 10 seconds and swap back after the next 10.
		Play("wait 10");
		Assert.True(!outer.enabled && inner.enabled);
		Play("wait 10");
		Assert.True(outer.enabled && !inner.enabled);
	}

	[Fact]
	public void EffectsExpireObjectsSpinAndThePathIsDrawnInOrder()
	{
		Open("Mission");
		GameObject spark = Get("Robot").GetComponent<Gun>().Bullet.GetComponent<MoveBullet>().spark;
		// A spark clone lives longer than 1.9 s and less than 2.1 s.
		GameObject effect = (GameObject)UnityEngine.Object.Instantiate(spark, Vector3.zero, Quaternion.identity);
		Transform windmill = Get("Windmill").transform;
		Play("wait 1.9");
		Assert.True(effect.activeInHierarchy && Shown("Spark(Clone)"));
		// The windmill keeps its up vector while its forward has turned, so it spins about y.
		Assert.True(Near(windmill.up, Vector3.up) && !Near(windmill.forward, Vector3.forward));
		Play("wait 0.2");
		Assert.False(Shown("Spark(Clone)"));
		// The race path's three points give two lines, drawn in order starting from Point1.
		Assert.Equal(2, Gizmos.lines.Count);
		Assert.Equal(Get("Point1").transform.position, Gizmos.lines[0].Key);
		Assert.Equal(Get("Point2").transform.position, Gizmos.lines[0].Value);
		Assert.Equal(Get("Point3").transform.position, Gizmos.lines[1].Value);
	}
}
