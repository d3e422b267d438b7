using UnityEngine;

public class PathShow : MonoBehaviour
{
	public Transform[] AllPaths;

	public Color Cgizmoz;

	private void OnDrawGizmos()
	{
		this.AllPaths = base.transform.GetComponentsInChildren<Transform>();
		for (int i = 0; i < this.AllPaths.Length; i++)
		{
			if (i > 1 && this.AllPaths[i] != base.transform)
			{
				int num = i - 1;
				Gizmos.DrawLine(this.AllPaths[num].position, this.AllPaths[i].position);
			}
		}
	}
}
