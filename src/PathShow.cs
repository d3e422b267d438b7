/*
 * Draws editor gizmo lines between consecutive child transforms to show a path.
 */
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
			// GetComponentsInChildren returns this transform first, so i > 1 skips the segment
			// from the root to its first child.
			if (i > 1 && this.AllPaths[i] != base.transform)
			{
				Gizmos.DrawLine(this.AllPaths[i - 1].position, this.AllPaths[i].position);
			}
		}
	}
}
