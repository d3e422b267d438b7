// Stand-in for Edy's Vehicle Physics camera (EVP.VehicleCameraController), which is not here: it keeps its
// camera the follow distance behind its target and the height above it, turning to it with the damping.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
		public Transform targetFixedPosition;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

		public class SmoothFollowSettings
		{
			public float distance = 10f;
			public float height = 5f;
			public float rotationDamping = 3f;
			public bool followVelocity = true;
		}

		private void LateUpdate()
		{
			base.transform.position = this.target.position - this.target.forward * this.smoothFollowSettings.distance + Vector3.up * this.smoothFollowSettings.height;
			Quaternion look = Quaternion.LookRotation(this.target.position - base.transform.position);
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, look, this.smoothFollowSettings.rotationDamping * Time.deltaTime);
		}
	}
}
