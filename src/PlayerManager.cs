/*
 * Switches the player between a car form and a robot form. Awake starts in car form with a full
 * health bar and gameState set to GameStart. Update, while not paused and in GameStart, records
 * both forms' poses, mirrors damage_player onto the health bar and flags level over at zero.
 * SetPostionCar and SetPostionRobot fade the screen, show the chosen form at the other form's last
 * recorded pose, retarget the radar and vehicle camera, and re-enable the matching controls after
 * 2 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
	public GameObject Car;

	public GameObject Robot;

	public Transform CartargetFixedPosition;

	public Transform CarTarget;

	public Transform RobottargetFixedPosition;

	public Transform RobotTarget;

	public GameObject CarControl;

	public GameObject RobotControl;

	public GameObject Hand;

	public Image healthbar;

	private Vector3 Carpos;

	private Vector3 RobotPos;

	private Quaternion CarRotation;

	private Quaternion RobotRotation;

	private void Awake()
	{
		this.Hand.SetActive(false);
		this.Car.SetActive(true);
		this.CarControl.SetActive(true);
		this.RobotControl.SetActive(false);
		this.Robot.SetActive(false);
		this.healthbar.fillAmount = 1f;
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameStart;
    }

	private void Start()
	{
		// Seeds the saved poses so that they hold values before Update records them.
		this.Carpos = this.Car.transform.position;
		this.RobotPos = this.Robot.transform.position;
		this.CarRotation = this.Car.transform.rotation;
		this.RobotRotation = this.Robot.transform.rotation;
	}

	private void Update()
	{
		if (!GlobalGameHandler.LevelPauseFlag && GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameStart)
		{
			this.Carpos = this.Car.transform.position;
			this.RobotPos = this.Robot.transform.position;
			this.CarRotation = this.Car.transform.rotation;
			this.RobotRotation = this.Robot.transform.rotation;
			try
			{
				// damage_player is read on a 0–100 scale: 100 fills the bar, and 45 gives 0.45.
				// Any exception from the Image is swallowed.
				this.healthbar.fillAmount = GlobalGameHandler.damage_player * 0.01f;
			}
			catch
			{
			}
			// Any value of zero or below ends the level by setting the shared LevelOverFlag.
			if (GlobalGameHandler.damage_player <= 0f)
			{
				GlobalGameHandler.LevelOverFlag = true;
			}
		}
	}

	public void SetPostionCar()
	{
		base.GetComponent<RadarSystem>().Player = this.Car;
		base.GetComponent<ScreenFade>().FadeScreen();
		base.GetComponent<EVP.VehicleCameraController>().target = this.CarTarget;
		base.GetComponent<EVP.VehicleCameraController>().targetFixedPosition = this.CartargetFixedPosition;
		// Car camera settings: 14 units back, 6.5 up, rotation damping 3, following the vehicle's
		// velocity.
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.distance = 14f;
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.height = 6.5f;
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.rotationDamping = 3f;
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = true;
		this.Robot.SetActive(false);
		this.Hand.SetActive(false);
		this.Car.SetActive(true);
		// The car appears where the robot was last recorded, facing the same way.
		this.Car.transform.position = this.RobotPos;
		this.Car.transform.rotation = this.RobotRotation;
		this.RobotControl.SetActive(false);
		// Robot controls are hidden at once, but car controls return only after WaitForControl's
		// 2-second delay.
		base.StartCoroutine(this.WaitForControl(true));
    }

	public void SetPostionRobot()
	{
		base.GetComponent<ScreenFade>().FadeScreen();
		this.Car.SetActive(false);
		this.Robot.SetActive(true);
		base.GetComponent<RadarSystem>().Player = this.Robot;
		this.Hand.SetActive(true);
		base.GetComponent<EVP.VehicleCameraController>().target = this.RobotTarget;
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.rotationDamping = 1f;
		// Robot camera settings: 28.4 units back, 10.6 up, damping 1, without velocity following.
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.distance = 28.4f;
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.height = 10.6f;
		base.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = false;
		base.GetComponent<EVP.VehicleCameraController>().targetFixedPosition = this.RobottargetFixedPosition;
		this.Robot.transform.position = this.Carpos;
		this.Robot.transform.rotation = this.CarRotation;
		this.CarControl.SetActive(false);
		base.StartCoroutine(this.WaitForControl(false));
		// The hand is shown on switching to the robot and hidden 5 seconds later, and switching
		// back to the car hides it sooner.
		base.StartCoroutine(this.waitForHand());
	}

	private IEnumerator WaitForControl(bool isCar)
	{
        yield return new WaitForSeconds(2f);
		if (isCar)
		{
			this.CarControl.SetActive(true);
		}
		else
		{
			this.RobotControl.SetActive(true);
		}
	}

	private IEnumerator waitForHand()
	{
		yield return new WaitForSeconds(5f);
		this.Hand.SetActive(false);
	}
}
