/*
 * Controls the dog character's jump and camera cycling. The static isJump flag is set by the J key
 * or OnJumpPress. Update starts the Jump animation once per jump, guarded by isUp, and while both
 * flags are set it turns off the CharacterController and moves the transform -1.4 along local z
 * every frame. Releasing J or calling OnJumpRelease waits the Jump clip's length, then returns to
 * idle and clears both flags. K cycles the camera target by sending messages to the main camera.
 */
using System.Collections;
using UnityEngine;

public class PlayeManager : MonoBehaviour
{
	public static bool isJump;

	public Material SecondDog;

	private bool isUp;

	private Vector3 MoveDir = Vector3.zero;

	public float speed = 6f;

	public float gravity = 20f;

	public float jumpSpeed = 8f;

	private int CamValue;

	private void Start()
	{
		PlayeManager.isJump = false;
		// From level 3 onward, the SecondDog material replaces the mesh's material.
		if (GlobalGameHandler.LevelNo >= 3)
		{
			base.transform.FindChild("polySurface1").GetComponent<SkinnedMeshRenderer>().material = this.SecondDog;
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.K))
		{
			Debug.Log("Change Camera");
			this.ChangeCameraFun();
		}
		if (Input.GetKeyDown(KeyCode.J))
		{
			PlayeManager.isJump = true;
			Debug.Log("jump");
		}
		if (Input.GetKeyUp(KeyCode.J))
		{
			base.StartCoroutine(this.JumpWait());
			Debug.Log("jumpFalse");
		}
		if (PlayeManager.isJump && this.isUp)
		{
			// The CharacterController stays off while the transform is moved directly and is
			// turned back on in the else branch once either flag clears.
			base.GetComponent<CharacterController>().enabled = false;
			if (Time.timeScale != 0f)
			{
				// The step is per frame and not scaled by deltaTime, so the distance covered
				// depends on the frame rate. It is skipped when timeScale is 0, so a paused game
				// doesn't move.
				base.transform.Translate(0f, 0f, -1.4f);
			}
			else
			{
				base.transform.Translate(0f, 0f, 0f);
			}
		}
		else
		{
			base.GetComponent<CharacterController>().enabled = true;
		}
		// Setting isUp makes the crossfade start only once per jump, and no jump starts while
		// LevelPauseFlag is set.
		if (PlayeManager.isJump && !GlobalGameHandler.LevelPauseFlag && !this.isUp)
		{
			this.isUp = true;
			Debug.Log("Jump");
			base.transform.GetComponent<Animation>().CrossFade("Jump", 0.4f, PlayMode.StopAll);
			base.transform.GetComponent<Animation>().wrapMode = WrapMode.Once;
		}
	}

	private IEnumerator JumpWait()
	{
		// Needs a clip named "Jump" on the Animation component, because its length sets the wait.
		yield return new WaitForSeconds(base.transform.GetComponent<Animation>()["Jump"].length);
		base.GetComponent<Animation>().CrossFade("idle");
		PlayeManager.isJump = false;
		this.isUp = false;
		Debug.Log("IsJump false");
	}

	private IEnumerator Waiting()
	{
		yield return new WaitForSeconds(0.001f);
		CharacterController controller = base.GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			this.MoveDir = Vector3.down;
			this.MoveDir *= this.speed;
			this.MoveDir.y = this.jumpSpeed;
			controller.Move(this.MoveDir * Time.deltaTime);
		}
		Debug.Log("Controller Move");
	}

	public void OnJumpPress(bool isJumpArgu)
	{
		PlayeManager.isJump = isJumpArgu;
	}

	public void OnJumpRelease()
	{
		base.StartCoroutine(this.JumpWait());
	}

	public void ChangeCameraFun()
	{
		// CamValue cycles 1, 2, 0: from 0 the first press sends ChangeTarget1, and the third press
		// wraps back to 0 and sends ChangeTarget0.
		this.CamValue++;
		if (this.CamValue >= 3)
		{
			this.CamValue = 0;
		}
		if (this.CamValue == 0)
		{
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		}
		else if (this.CamValue == 1)
		{
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
		}
		else if (this.CamValue == 2)
		{
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget2");
		}
	}
}
