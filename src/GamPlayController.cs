/*
 * Awake resets the shared GlobalGameHandler flags, target count and damage_player before any
 * Start, so enemies count themselves in from zero. Each Update checks success, then over, and
 * swaps the gameplay panel for the matching result panel. Once a result panel is active, Update
 * makes no more checks, so the unlock runs once.
 */
using UnityEngine;

public class GamPlayController : MonoBehaviour
{
	public GameObject GamePlay;

	public GameObject LevelComplete;

	public GameObject LevelFailed;

	public Transform[] CameraViews;

	private void Awake()
	{
		GlobalGameHandler.LevelSuccessFlag = false;
		GlobalGameHandler.LevelOverFlag = false;
		GlobalGameHandler.LevelPauseFlag = false;
		GlobalGameHandler.LevelTargetCount = 0;
		GlobalGameHandler.damage_player = 100f;
		this.GamePlay.SetActive(true);
	}

	private void Update()
	{
		if (this.LevelComplete.activeSelf || this.LevelFailed.activeSelf)
		{
			return;
		}
		if (GlobalGameHandler.LevelSuccessFlag)
		{
			this.GamePlay.SetActive(false);
			this.LevelComplete.SetActive(true);
			// LevelNo 3 gives 5, and the value is capped at 15; Max never lowers a LevelOpen value
			// that is already saved.
			int next = Mathf.Min(GlobalGameHandler.LevelNo + 2, 15);
			PlayerPrefs.SetInt("LevelOpen", Mathf.Max(PlayerPrefs.GetInt("LevelOpen"), next));
		}
		else if (GlobalGameHandler.LevelOverFlag)
		{
			this.GamePlay.SetActive(false);
			this.LevelFailed.SetActive(true);
		}
	}

	private void ChangeTarget0()
	{
		base.GetComponent<EVP.VehicleCameraController>().target = this.CameraViews[0];
	}

	private void ChangeTarget1()
	{
		base.GetComponent<EVP.VehicleCameraController>().target = this.CameraViews[1];
	}

	private void ChangeTarget2()
	{
		base.GetComponent<EVP.VehicleCameraController>().target = this.CameraViews[2];
	}
}
