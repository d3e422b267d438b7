using UnityEngine;

public class PrefebController : MonoBehaviour {

	public float speed = 0.5f;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 25f);
	}
	
	// Update is called once per frame
	void Update () {

		// Speed changes every frame by the right axis's y, independent of frame time.
		speed -= transform.right.y;
		transform.position -= transform.right * Time.deltaTime * speed;
	}
}
