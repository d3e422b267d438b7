/*
 * Runs a chain of waypoints that the player reaches one at a time. Awake resets the shared
 * counter, finds the object tagged "Player", gives its mesh the DogDust material when LevelNo is
 * 2, and hides every car. Start turns off every waypoint's trigger sphere and paints it Mat1, then
 * arms only the first one with Mat2. Each Level2Fun call, made by a waypoint's trigger script,
 * hides the current waypoint and arms the next.
 */
using UnityEngine;

public class Level2controller : MonoBehaviour
{
	public GameObject[] Waypoints;

	public GameObject[] Cars;

	public Material Mat1;

	public Material Mat2;

	public Material DogDust;

	private GameObject Player;

	private int WayPointCount;

	private int TotalWayPoints;

	/// <summary>
	/// Static so that trigger scripts can read it without a reference; OnTriggerController compares
	/// it with 13 to decide when the finish line counts.
	/// </summary>
	public static int WayCount;

	private void Awake()
	{
		WayCount = 0;
		Debug.Log("Change Texture" + GlobalGameHandler.LevelNo);
		this.Player = GameObject.FindWithTag("Player");
		Debug.Log("Change Texture" + GlobalGameHandler.LevelNo);
		if (GlobalGameHandler.LevelNo == 2)
		{
			Debug.Log("Change Texture" + GlobalGameHandler.LevelNo);
			this.Player.transform.FindChild("polySurface1").GetComponent<SkinnedMeshRenderer>().material = this.DogDust;
			Debug.Log("Change Texture");
		}
		foreach (GameObject car in this.Cars)
		{
			car.SetActive(false);
		}
	}

	private void Start()
	{
		this.WayPointCount = 0;
		this.TotalWayPoints = this.Waypoints.Length;
		foreach (GameObject waypoint in this.Waypoints)
		{
			waypoint.GetComponent<SphereCollider>().enabled = false;
			waypoint.GetComponent<MeshRenderer>().material = this.Mat1;
		}
		// Needs at least one waypoint, because index 0 is armed without a length check.
		this.Waypoints[this.WayPointCount].GetComponent<SphereCollider>().enabled = true;
		this.Waypoints[this.WayPointCount].GetComponent<MeshRenderer>().material = this.Mat2;
	}

	private void Update()
	{
	}

	public void Level2Fun()
	{
		Level2controller.WayCount++;
		this.Waypoints[this.WayPointCount].SetActive(false);
		this.WayPointCount++;
		Debug.Log("WayPointCount " + this.WayPointCount);
		// Once the last waypoint is hidden (for example, 5 waypoints and the count reaches 5),
		// nothing is left to arm, so it returns before indexing past the end.
		if (this.WayPointCount >= this.TotalWayPoints)
		{
			return;
		}
		this.Waypoints[this.WayPointCount].GetComponent<SphereCollider>().enabled = true;
		this.Waypoints[this.WayPointCount].GetComponent<MeshRenderer>().material = this.Mat2;
	}
}
