/*
 * Counts the enemy in at Start; at zero health it counts the enemy out and hides it, flagging
 * success when no targets remain.
 */
using UnityEngine;

public class EnemyHealthController : MonoBehaviour
{
	public float healthValue = 100f;

	private void Start()
	{
		GlobalGameHandler.LevelTargetCount++;
	}

	private void Update()
	{
		if (this.healthValue <= 0f)
		{
			GlobalGameHandler.LevelTargetCount--;
			base.gameObject.SetActive(false);
			if (GlobalGameHandler.LevelTargetCount <= 0)
			{
				GlobalGameHandler.LevelSuccessFlag = true;
			}
		}
	}
}
