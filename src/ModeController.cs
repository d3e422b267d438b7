using UnityEngine;

public class ModeController : MonoBehaviour
{
	public GameObject[] Modes;

	public int mode = -1;

	private void Start()
	{
		GameObject[] modes = this.Modes;
		for (int i = 0; i < modes.Length; i++)
		{
			GameObject gameObject = modes[i];
			gameObject.SetActive(false);
		}
	}

	private void Update()
	{
	}

	public void BackToModeSelection()
	{
		this.mode = -1;
		base.GetComponent<MainMenuController>().MainMenuPanal.SetActive(false);
		base.GetComponent<MainMenuController>().ModeSelection.SetActive(true);
		GameObject[] modes = this.Modes;
		for (int i = 0; i < modes.Length; i++)
		{
			GameObject gameObject = modes[i];
			gameObject.SetActive(false);
		}
	}

	public void SelectModeNo(int mod)
	{
		base.GetComponent<MainMenuController>().ModeSelection.SetActive(false);
		Debug.Log("Mode No   " + this.mode);
		this.mode = mod;
		GameObject[] modes = this.Modes;
		for (int i = 0; i < modes.Length; i++)
		{
			GameObject gameObject = modes[i];
			gameObject.SetActive(false);
		}
		this.Modes[this.mode].SetActive(true);
	}
}
