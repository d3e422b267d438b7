/*
 * Holds shared game state in static fields, so every script sees one copy that survives scene
 * loads: menu state, level progress and timer, outcome flags and bullet counts.
 */
using UnityEngine;

public static class GlobalGameHandler  {
	public static GlobalGameHandler.GameState gameState;

	public static int LevelNo;

	public static float LevelTime;

	public static bool LevelSuccessFlag;

	public static bool LevelOverFlag;

	public static bool LevelTimesUpFlag;

	public static bool LevelPauseFlag;

	public static int LevelTargetCount;

	public static bool PlayerLastBullet = false;

	public static bool enemyLastBullet = false;

	public static bool isRobot = false;

	/// <summary>
	/// Ten preset bullet totals, read by index; any index above nine throws.
	/// </summary>
	public static int[] TotalBulletArray = new int[]
	{
		8,
		15,
		20,
		30,
		8,
		100,
		100,
		100,
		100,
		100
	};

	public static int TotalEnemy;

	public static int PlayerBullet = 0;

	public static float damage_player = 100f;

	public enum GameState
	{
		GameOnMainMenu,
		GameOnLevelSelection,
		GameOnExit,
		GameStart
	}
}
