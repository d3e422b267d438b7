/*
 * Handles triggers in two roles. On an object tagged "WayPoint", the player entering advances the
 * Level2controller two levels up the hierarchy. Elsewhere it acts only when LevelNo is 1: a
 * "RacingCar" entering stops that car and sets LevelOverFlag after 2 seconds. The player entering
 * after at least 13 waypoints starts the fireworks, hides the gameplay UI and later sets
 * LevelSuccessFlag.
 */
using System.Collections;
using UnityEngine;

public class OnTriggerController : MonoBehaviour
{
	public GameObject[] fireworks;

	private bool isok;

	private void Start()
	{
		foreach (GameObject firework in this.fireworks)
		{
			firework.SetActive(false);
		}
	}

	private void Update()
	{
		Debug.Log("countttttt " + Level2controller.WayCount);
	}

	private void OnTriggerEnter(Collider col)
	{
		if (base.transform.CompareTag("WayPoint"))
		{
			if (col.gameObject.CompareTag("Player"))
			{
				// The waypoint must sit exactly two levels below the object holding
				// Level2controller, or GetComponent returns null here.
				base.transform.parent.parent.gameObject.GetComponent<Level2controller>().Level2Fun();
			}
		}
		else if (GlobalGameHandler.LevelNo == 1)
		{
			if (col.gameObject.CompareTag("RacingCar"))
			{
				col.gameObject.GetComponent<hoMove>().ChangeSpeed(0f);
				col.gameObject.GetComponent<RaceController>().enabled = false;
				col.gameObject.GetComponent<Animation>().CrossFade("idle2");
				base.StartCoroutine(this.waitForLevelFail());
				Debug.Log("Dog Race");
			}
			else if (col.gameObject.CompareTag("Player") && Level2controller.WayCount >= 13)
			{
				foreach (GameObject firework in this.fireworks)
				{
					firework.SetActive(true);
				}
				base.StartCoroutine(this.waitForLevelSuccess());
				GameObject.FindWithTag("MainCamera").GetComponent<GamPlayController>().GamePlay.SetActive(false);
				col.gameObject.GetComponent<Animation>().Play("idle");
			}
		}
	}

	private IEnumerator waitForLevelSuccess()
	{
		// The caller above runs only when LevelNo is 1, so the 5-second wait is the one taken
		// there.
		if (GlobalGameHandler.LevelNo == 1)
		{
			yield return new WaitForSeconds(5f);
			GlobalGameHandler.LevelSuccessFlag = true;
		}
		else
		{
			yield return new WaitForSeconds(2f);
			GlobalGameHandler.LevelSuccessFlag = true;
		}
	}

	private IEnumerator waitForLevelFail()
	{
		yield return new WaitForSeconds(2f);
		GlobalGameHandler.LevelOverFlag = true;
	}
}
