/*
 * The enemy counterpart to the player bullet flies forward at 30 units per second by default and
 * is destroyed after ten seconds. When it hits a collider tagged "Robot", it spawns sparks and
 * lowers the shared GlobalGameHandler.damage_player, which PlayerManager shows as the health bar
 * and checks for level over.
 */
using System;
using UnityEngine;

public class MoveBulletEnemy : MonoBehaviour
{
	public GameObject spark;

	public float movementSpeed = 30f;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}

	private void Update()
	{
		base.transform.position += base.transform.forward * Time.deltaTime * this.movementSpeed;
	}

	private void OnCollisionEnter(Collision col)
	{
		Debug.Log("Enemy Bullet" + col.collider.gameObject.tag);
		if (col.collider.CompareTag("Robot"))
		{
			foreach (ContactPoint contactPoint in col.contacts)
			{
				UnityEngine.Object.Instantiate(this.spark, contactPoint.point, Quaternion.identity);
			}
			// Damage is 4 on levels 3 and 4, 8 on levels 5 and 6, 6 on level 11, and 5 on any
			// other level.
			if (GlobalGameHandler.LevelNo == 3 || GlobalGameHandler.LevelNo == 4)
			{
				GlobalGameHandler.damage_player -= 4f;
			}
			else if (GlobalGameHandler.LevelNo == 5 )
			{
				GlobalGameHandler.damage_player -= 8f;
			}
			else if (GlobalGameHandler.LevelNo == 6)
			{
                GlobalGameHandler.damage_player -= 8f;
            }
            else if (GlobalGameHandler.LevelNo == 11)
            {
                GlobalGameHandler.damage_player -= 6f;
            }
            else
			{
				GlobalGameHandler.damage_player -= 5f;
			}
		}
		// Any collision destroys the bullet, whether or not it hit the robot.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
