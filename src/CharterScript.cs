/*
 * Turns this object every frame to face the Robot object's position.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour
{
	public GameObject Robot;

	private void Update()
	{
		base.transform.LookAt(this.Robot.transform.position);
	}
}
