/*
 * Each Fire spawns a bullet at the muzzle's position and rotation; the static SlowDetectionBullet
 * flag, shared by every gun, switches to the slow-motion prefab.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
	public static bool SlowDetectionBullet;

	public GameObject Bullet;

	public GameObject SlowMotionBullet;

	public Transform Muzzle;

	public void Fire()
	{
		GameObject bullet = Gun.SlowDetectionBullet ? this.SlowMotionBullet : this.Bullet;
		UnityEngine.Object.Instantiate(bullet, this.Muzzle.position, this.Muzzle.rotation);
	}
}
