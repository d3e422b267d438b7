/*
 * Schedules its own GameObject for destruction two seconds after Start runs.
 */
using System;
using UnityEngine;

public class LifeObject : MonoBehaviour {
	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 2f);
	}

	private void Update()
	{
	}
}
