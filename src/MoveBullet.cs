/*
 * Moves a player projectile straight along its forward axis and destroys it after ten seconds or
 * on its first collision. When it hits a collider tagged "Enemy", it spawns a spark at each
 * contact point and subtracts a level-dependent amount from that object's
 * EnemyHealthController.healthValue.
 */
using System;
using UnityEngine;

public class MoveBullet : MonoBehaviour
{
	public GameObject spark;

	public float movementSpeed = 10f;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}

	private void Update()
	{
		// Scaling by Time.deltaTime keeps the speed independent of frame rate: at the default 10,
		// the bullet travels 10 units per second.
		base.transform.position += base.transform.forward * Time.deltaTime * this.movementSpeed;
	}

	private void OnCollisionEnter(Collision col)
	{
		Debug.Log("Player Bullet" + col.collider.gameObject.tag);
		if (col.collider.CompareTag("Enemy"))
		{
			foreach (ContactPoint contactPoint in col.contacts)
			{
				UnityEngine.Object.Instantiate(this.spark, contactPoint.point, Quaternion.identity);
			}
			// Damage by GlobalGameHandler.LevelNo is 5 for levels 0–2, 2 for level 5, 4 for levels
			// 6–9, 10 for level 12 and above, and 5 for any other value such as 3, 4, 10 or 11;
			// for example, LevelNo 7 removes 4.
			if (GlobalGameHandler.LevelNo == 0)
			{
				// The hit Enemy object must carry an EnemyHealthController; otherwise GetComponent
				// returns null and this access throws.
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 5f;
			}
			else if (GlobalGameHandler.LevelNo == 1)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 5f;
			}
			else if (GlobalGameHandler.LevelNo == 2)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 5f;
			}
			else if (GlobalGameHandler.LevelNo == 5)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 2f;
			}
			else if (GlobalGameHandler.LevelNo == 6)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 4f;
			}
			else if (GlobalGameHandler.LevelNo == 7)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 4f;
			}
			else if (GlobalGameHandler.LevelNo == 8)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 4f;
			}
			else if (GlobalGameHandler.LevelNo == 9)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 4f;
			}
			else if (GlobalGameHandler.LevelNo >= 12)
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 10f;
			}
			else
			{
				col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 5f;
			}
		}
		// Runs on every collision, so the bullet is removed even when it hits something that isn't
		// an enemy.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
