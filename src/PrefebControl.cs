/*
 * Counts GenerateTime down each frame and, on reaching zero, swaps which PrefebGenerator is
 * enabled, the one on this object or the one on its parent, then restarts from the value saved in
 * Start.
 */
using UnityEngine;

public class PrefebControl : MonoBehaviour {

	public float GenerateTime;
	bool status;
	float init;

	void Start () {
		init = GenerateTime;
	}
	
	// Update is called once per frame
	void Update () {
		GenerateTime -= Time.deltaTime;
		if(GenerateTime <= 0)
		{
			status = !status;
			if (status)
			{
				transform.parent.gameObject.GetComponent<PrefebGenerator>().enabled = false;
				gameObject.GetComponent<PrefebGenerator>().enabled = true;
			} else
			{
				transform.parent.gameObject.GetComponent<PrefebGenerator>().enabled = true;
				gameObject.GetComponent<PrefebGenerator>().enabled = false;
			}


			GenerateTime = init;
		}
	}


}
