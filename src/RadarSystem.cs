/*
 * Draws enemies on a radar. Start finds the active objects tagged Enemy, so later ones are never
 * tracked, and parents one blip per enemy under Radar. Each Update places every blip by its
 * enemy's offset from Player and hides the blip while that enemy is inactive.
 */
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
	public GameObject Player;

	public GameObject Blip;

	public Transform Radar;

	public float Scale = 1f;

	private GameObject[] Enemies;

	private GameObject[] Blips;

	private void Start()
	{
		this.Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		this.Blips = new GameObject[this.Enemies.Length];
		for (int i = 0; i < this.Enemies.Length; i++)
		{
			this.Blips[i] = (GameObject)UnityEngine.Object.Instantiate(this.Blip, this.Radar.position, Quaternion.identity);
			this.Blips[i].transform.SetParent(this.Radar);
		}
	}

	private void Update()
	{
		for (int i = 0; i < this.Enemies.Length; i++)
		{
			Vector3 offset = this.Enemies[i].transform.position - this.Player.transform.position;
			this.Blips[i].SetActive(this.Enemies[i].activeSelf);
			// An offset of (10, 2, -4) with Scale 0.5 gives (5, -2, 0), so height is dropped.
			this.Blips[i].transform.localPosition = new Vector3(offset.x, offset.z, 0f) * this.Scale;
		}
	}
}
