using System.Collections;
using UnityEngine;

public class OnTriggerController : MonoBehaviour
{
	public GameObject[] fireworks;

	private bool isok;

	private void Start()
	{
		GameObject[] array = this.fireworks;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			gameObject.SetActive(false);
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
				GameObject[] array = this.fireworks;
				for (int i = 0; i < array.Length; i++)
				{
					GameObject gameObject = array[i];
					gameObject.SetActive(true);
				}
				base.StartCoroutine(this.waitForLevelSuccess());
				GameObject.FindWithTag("MainCamera").GetComponent<GamPlayController>().GamePlay.SetActive(false);
				col.gameObject.GetComponent<Animation>().Play("idle");
			}
		}
	}

	private IEnumerator waitForLevelSuccess()
	{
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
		yield break;
	}

	private IEnumerator waitForLevelFail()
	{
		yield return new WaitForSeconds(2f);
		GlobalGameHandler.LevelOverFlag = true;
		yield break;
	}
}
