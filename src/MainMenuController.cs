/*
 * Runs the main menu. Awake shows a banner ad, clamps the saved "LevelOpen" progress to 1..15 and
 * enables one, two or three mode buttons depending on that progress. Start shows only the main
 * panel and calls LevelControl to mark unlocked levels. Update routes the Escape key according to
 * the shared GlobalGameHandler.gameState and shows the menu's player object only on the main menu.
 * Picking a level stores a zero-based index in GlobalGameHandler.LevelNo and loads the "Mission"
 * scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
	public GameObject MainMenuPanal;

	public GameObject ModeSelection;

	public GameObject ExitPanal;

	public GameObject Loading;

	public GameObject player;

	public GameObject[] UnLockLevels;

	public GameObject[] LockLevels;

	public GameObject[] ModeSprits;

	private int SelectLevelNo;

	private bool exitAds;

	private void Start()
	{
		this.exitAds = false;
		this.Loading.SetActive(false);
		this.MainMenuPanal.SetActive(true);
        this.ModeSelection.SetActive(false);
		this.ExitPanal.SetActive(false);
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
        this.LevelControl();
	}

	private void Awake()
	{
        // Any exception from the ad call is swallowed so that the menu still starts.
        try
        {
            Admanager.ShowBanner();
        }
        catch { }

		// Resets the time scale, since a game scene may have left it at zero.
		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt("LevelOpen") <= 0)
		{
			PlayerPrefs.SetInt("LevelOpen", 1);
        }
		// Together with the check above, this keeps LevelOpen within 1..15 for the button checks
		// below and for the loop in LevelControl.
		if (PlayerPrefs.GetInt("LevelOpen") >= 16)
		{
			PlayerPrefs.SetInt("LevelOpen", 15);
		}
		this.SelectLevelNo = 0;

		foreach (GameObject modeSprit in this.ModeSprits)
		{
			modeSprit.GetComponent<Button>().interactable = false;
		}

		// Progress 1–5 enables the first mode, 6–10 the first two, and 11–15 all three; for
		// example, LevelOpen 7 enables ModeSprits[0] and [1]. ModeSprits needs at least three
		// entries.
		if (PlayerPrefs.GetInt("LevelOpen") <= 5)
		{
			this.ModeSprits[0].GetComponent<Button>().interactable = true;
		}
		else if (PlayerPrefs.GetInt("LevelOpen") >= 6 && PlayerPrefs.GetInt("LevelOpen") <= 10)
		{
			this.ModeSprits[0].GetComponent<Button>().interactable = true;
			this.ModeSprits[1].GetComponent<Button>().interactable = true;
		}
		else if (PlayerPrefs.GetInt("LevelOpen") >= 11 && PlayerPrefs.GetInt("LevelOpen") <= 15)
		{
			this.ModeSprits[0].GetComponent<Button>().interactable = true;
			this.ModeSprits[1].GetComponent<Button>().interactable = true;
			this.ModeSprits[2].GetComponent<Button>().interactable = true;
		}
    }

	private void Update()
	{
		// Escape acts as back: on the main menu it opens the exit panel, on level selection it
		// returns to the main menu, and on the exit panel it closes it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameOnMainMenu)
			{
				GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnExit;
				this.ExitPanal.SetActive(true);
				this.MainMenuPanal.SetActive(false);
			}
			else if (GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameOnLevelSelection)
			{
				this.OnBackButtonPress();
			}
			else if (GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameOnExit)
			{
				this.OnExitNoButtonPress();
			}
		}

		if (GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameOnMainMenu)
		{
			this.player.SetActive(true);
		}
		else
		{
			this.player.SetActive(false);
		}
	}

	public void OnPlayButtonPress()
	{
		GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnLevelSelection;
		this.MainMenuPanal.SetActive(false);
		this.ModeSelection.SetActive(true);
        this.LevelControl();
    }

	public void OnFeedbackButtonPress()
	{
		this.SendFeedbackMail();
    }

	public void OnMoreAppsButtonPress()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void moNSTERtRUCK()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame");
    }

    public void LevelSelectButtonPress(Button uiButton)
    {
        // The level number is parsed from the button's GameObject name, so level buttons must be
        // named with integers; Convert.ToInt32 throws on a name that isn't numeric.
        int level = Convert.ToInt32(uiButton.name);
        Debug.Log(level);
        // Level 1 is always playable, and any other level needs LevelOpen of at least its number;
        // for example, LevelOpen 3 allows buttons "1" to "3".
        if (level != 1 && PlayerPrefs.GetInt("LevelOpen") < level)
        {
            return;
        }
        // Converts to zero-based: button "3" stores 2, which becomes GlobalGameHandler.LevelNo.
        this.SelectLevelNo = level - 1;
        this.SelectLevel();
    }

    public void SelectLevel()
	{
		this.ModeSelection.SetActive(false);
		this.Loading.SetActive(true);
		GlobalGameHandler.LevelNo = this.SelectLevelNo;
		// Every level loads the same "Mission" scene, and the scene's scripts tell levels apart
		// through LevelNo.
		Application.LoadLevel("Mission");
    }

	public void OnBackButtonPress()
	{
		GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
		this.MainMenuPanal.SetActive(true);
        Admanager.showUnityAds();
        this.ModeSelection.SetActive(false);
	}

	public void LevelControl()
	{
		// Locks every level first, then unlocks the first LevelOpen entries. LockLevels must be at
		// least as long as UnLockLevels, and both need at least LevelOpen entries.
		for (int i = 0; i < this.UnLockLevels.Length; i++)
		{
			this.UnLockLevels[i].SetActive(false);
			this.LockLevels[i].SetActive(true);
		}
		Debug.Log("Level Open " + PlayerPrefs.GetInt("LevelOpen"));
		for (int j = 0; j < PlayerPrefs.GetInt("LevelOpen"); j++)
		{
			this.LockLevels[j].SetActive(false);
			this.UnLockLevels[j].SetActive(true);
		}
	}

	public void OnExitNoButtonPress()
	{
		GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
		this.MainMenuPanal.SetActive(true);
		this.ExitPanal.SetActive(false);
	}

	public void OnExitYesButtonPress()
	{
		Application.Quit();
	}

	public void SendFeedbackMail()
	{
		AdNetworkID_Android.SendFeedbackMail();
	}
}
