/*
 * Shows one mode panel at a time. Start hides all Modes, SelectModeNo hides the mode-selection
 * panel of the MainMenuController on the same GameObject and shows Modes[mod], and
 * BackToModeSelection hides every mode again and resets mode to -1.
 */
using UnityEngine;

public class ModeController : MonoBehaviour
{
	public GameObject[] Modes;

	public int mode = -1;

	private void Start()
	{
		foreach (GameObject modePanel in this.Modes)
		{
			modePanel.SetActive(false);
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
		foreach (GameObject modePanel in this.Modes)
		{
			modePanel.SetActive(false);
		}
	}

	public void SelectModeNo(int mod)
	{
		base.GetComponent<MainMenuController>().ModeSelection.SetActive(false);
		// Logs the previous mode, because mode is overwritten only on the next line.
		Debug.Log("Mode No   " + this.mode);
		this.mode = mod;
		foreach (GameObject modePanel in this.Modes)
		{
			modePanel.SetActive(false);
		}
		// mod must be a valid index into Modes.
		this.Modes[this.mode].SetActive(true);
	}
}
