/*
 * Turns toward Robot every frame and, starting FireTime seconds after Start, spawns a bullet at
 * the muzzle every FireTime seconds.
 */
using UnityEngine;

public class RotateTurret : MonoBehaviour
{
	public GameObject Robot;

	public GameObject Bullet;

	public Transform Muzzle;

	public float FireTime = 3f;

	private void Start()
	{
		base.InvokeRepeating("Fire", this.FireTime, this.FireTime);
	}

	private void Update()
	{
		base.transform.LookAt(this.Robot.transform.position);
	}

	private void Fire()
	{
		UnityEngine.Object.Instantiate(this.Bullet, this.Muzzle.position, this.Muzzle.rotation);
	}
}
