// Stand-in for Simple Waypoint System's path mover (hoMove), which is not here: it moves its object along
// the waypoints at its speed; ChangeSpeed sets the speed, 0 stops it.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5f;
	private int next;

	private void Update()
	{
		if (this.next >= this.waypoints.Length)
		{
			return;
		}
		Vector3 target = this.waypoints[this.next].position;
		base.transform.position = Vector3.MoveTowards(base.transform.position, target, this.speed * Time.deltaTime);
		if (Vector3.Distance(base.transform.position, target) < 0.01f)
		{
			this.next++;
		}
	}

	public void ChangeSpeed(float value)
	{
		this.speed = value;
	}
}
