/*
 * Drives the in-game menus through static methods that branch on the menu title and the button
 * title. These cover the settings menus, the hint button, hint and ad-removal purchases, and
 * returning to the main menu. Music and SFX flags live in static fields, and four settings menu
 * variants stand for their four on/off combinations. The hint count in initializeHints picks which
 * in-game hints menu is shown, and the increase and decrease methods keep the bulb animation and
 * that menu in step. Start and Update grant one free hint the first time the app opens.
 */
using System;
using UnityEngine;
using AC;
using UnityEngine.SceneManagement;

public class controllerMenu : MonoBehaviour
{
	//Make Objects
	public GameObject noAds;

	/// <summary>
	/// Copy of noAds, set in Start so the static requestAdRemoval can reach it.
	/// </summary>
	public static GameObject staticNoAds;
	/// <summary>
	/// Shared scratch fields; tempMenu is overwritten by several methods, including
	/// getInGameHintsMenu.
	/// </summary>
	public static Menu tempMenu;
	public static MenuButton tempMenuButton;
	public static MenuLabel tempMenuLabel;
	public static bool firstTimeOpened;

	public static Menu tempPreviousMenu;
	public static Menu tempNextMenu;

	/// <summary>
	/// musicChanged is true when the music flag changed and false when the SFX flag changed. Both
	/// current flags are passed each time.
	/// </summary>
	public delegate void OnVariableChangeDelegate(bool musicChanged, bool newMusicOn, bool newSFXOn);
	public static event OnVariableChangeDelegate OnAudioChanged;

	private static bool music = true;
	private static bool SFX = true;

	public static bool musicOn
	{
		get { return music; }
		set
		{
			// The event fires only on a real change, so setting the same value again notifies no
			// one.
			if (music != value)
			{
				music = value;
				if (OnAudioChanged != null)
				{
					OnAudioChanged(true, music, SFX);
				}
			}
		}
	}

	public static bool SFXOn
	{
		get { return SFX; }
		set
		{
			if (SFX != value)
			{
				SFX = value;
				if (OnAudioChanged != null)
				{
					OnAudioChanged(false, music, SFX);
				}
			}
		}
	}

	// Start is called before the first frame update
	void Start()
    {
		staticNoAds = noAds;
		firstTimeOpened = false;
		
		// The key defaults to 1, so an app with no stored value counts as opened for the first
		// time.
		if(PlayerPrefs.GetInt("FIRSTTIMEOPENING", 1) == 1)
        {
			firstTimeOpened = true;
		}
		else
        {
			Debug.Log("NOT First Time Opening - Did Not Increase Hint Total");
		}
    }

    // Update is called once per frame
    void Update()
    {
		// The W and S keys raise or lower the hint count by one.
		if (Input.GetKeyDown(KeyCode.W))
        {
			increaseHintTotal();
        }
		else if (Input.GetKeyDown(KeyCode.S))
        {
			decreaseHintTotal();
		}
		
		// The free hint is given at most once. It needs a zero count and no unlock, and it writes
		// the key as 0. firstTimeOpened is cleared on this first Update whether or not a hint was
		// given.
		if(firstTimeOpened)
        {
			if (initializeHints.hintTotal == 0 && !initializeHints.hintUnlock)
			{
				Debug.Log("First Time Opening - Increased Hint Total");
				PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
				increaseHintTotal();
                SaveLoad.savedPersist.Save();
			}
			
			firstTimeOpened = false;
		}
	}

	//Functions
	public static void accessMenuSettings(Menu inputMenu, MenuElement inputMenuElement, int inputButtonPressed)
	{
		// Menu 1 has music and SFX on, menu 2 has music on and SFX off, menu 3 has music off and
		// SFX on, and menu 4 has both off. The pause button toggles whichever variant matches the
		// current flags.
		if (inputMenu.title == "TheVisitor_InGame(Pause)")
		{
			if (musicOn && SFXOn)
			{
				tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1");
			}
			else if (!musicOn && SFXOn)
			{
				tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu3");
			}
			else if (musicOn && !SFXOn)
			{
				tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2");
			}
			else if (!musicOn && !SFXOn)
			{
				tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu4");
			}

			if (tempMenu.IsOn())
			{
				tempMenu.TurnOff(true);
			}
			else
			{
				tempMenu.TurnOn(true);
			}
		}
		else if (inputMenu.title == "TheVisitor_SettingsMenu1")
		{
			// The cast throws if the element is not a MenuButton.
			tempMenuButton = (MenuButton)inputMenuElement;

			if (tempMenuButton.title == "ReturnToMainMenu")
			{
				returnToMainMenu(inputMenu);
			}
			else if (tempMenuButton.title == "Music")
			{
				// Each toggle sets a flag, which raises OnAudioChanged, then swaps to the variant
				// for the new combination. For example, pressing Music in menu 1 turns music off
				// and shows menu 3.
				musicOn = false;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu3"));
			}
			else if (tempMenuButton.title == "SFX")
			{
				SFXOn = false;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2"));
			}
			else if (tempMenuButton.title == "CloseSettings")
			{
				inputMenu.TurnOff(true);
			}
		}
		else if (inputMenu.title == "TheVisitor_SettingsMenu2")
		{
			tempMenuButton = (MenuButton)inputMenuElement;

			if (tempMenuButton.title == "ReturnToMainMenu")
			{
				returnToMainMenu(inputMenu);
			}
			else if (tempMenuButton.title == "Music")
			{
				musicOn = false;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu4"));
			}
			else if (tempMenuButton.title == "SFX")
			{
				SFXOn = true;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1"));
			}
			else if (tempMenuButton.title == "CloseSettings")
			{
				inputMenu.TurnOff(true);
			}
		}
		else if (inputMenu.title == "TheVisitor_SettingsMenu3")
		{
			tempMenuButton = (MenuButton)inputMenuElement;

			if (tempMenuButton.title == "ReturnToMainMenu")
			{
				returnToMainMenu(inputMenu);
			}
			else if (tempMenuButton.title == "Music")
			{
				musicOn = true;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1"));
			}
			else if (tempMenuButton.title == "SFX")
			{
				SFXOn = false;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu4"));
			}
			else if (tempMenuButton.title == "CloseSettings")
			{
				inputMenu.TurnOff(true);
			}
		}
		else if (inputMenu.title == "TheVisitor_SettingsMenu4")
		{
			tempMenuButton = (MenuButton)inputMenuElement;

			if (tempMenuButton.title == "ReturnToMainMenu")
			{
				returnToMainMenu(inputMenu);
			}
			else if (tempMenuButton.title == "Music")
			{
				musicOn = true;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2"));
			}
			else if (tempMenuButton.title == "SFX")
			{
				SFXOn = true;
				reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu3"));
			}
			else if (tempMenuButton.title == "CloseSettings")
			{
				inputMenu.TurnOff(true);
			}
		}
		else if (inputMenu.title == "TheVisitor_InGame(0Hints)")
		{
            // With no hints left, the hint button opens the purchase menu instead.
            tempMenuButton = (MenuButton)inputMenuElement;

			if (tempMenuButton.title == "HintsButton" && SaveLoad.savedGames[0].hintActive == false)
			{
                PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1").TurnOn(true);
            }
		}
		else if (inputMenu.title == "TheVisitor_InGame(1Hints)" || inputMenu.title == "TheVisitor_InGame(2Hints)" || inputMenu.title == "TheVisitor_InGame(3Hints)" || inputMenu.title == "TheVisitor_InGame(UnlimitedHints)")
		{
            tempMenuButton = (MenuButton)inputMenuElement;

			// hintActive blocks the button until it is cleared. An unlocked player spends no hint.
			if (tempMenuButton.title == "HintsButton" && SaveLoad.savedGames[0].hintActive == false)
			{
				if (!initializeHints.hintUnlock)
				{
					decreaseHintTotal();
				}

				initializeHints.updateHintProgress();
				initializeHints.updateHintNames(initializeHints.currentHintProgress);

				initializeHints.hintAnimate = true;
				SaveLoad.savedGames[0].hintActive = true;

				initializeHints.previousHintProgress = initializeHints.currentHintProgress;

                // Both the persistent data and the game save are written once the hint is used.
                SaveLoad.savedPersist.Save();
                SaveLoad.Save();
            }
		}
		else if (inputMenu.title == "TheVisitor_HintsMenu1")
		{
			tempMenuButton = (MenuButton)inputMenuElement;

			if (tempMenuButton.title == "3Hints")
			{
                initializeInAppPurchases.Instance.BuyHints3();
			}
			else if (tempMenuButton.title == "UnlimitedHints")
			{
                initializeInAppPurchases.Instance.BuyHintsAll();
			}
			else if (tempMenuButton.title == "X")
			{
				inputMenu.TurnOff(true);
			}
		}
		else if (inputMenu.title == "TheVisitor_AdRemovalMenu1")
		{
			tempMenuButton = (MenuButton)inputMenuElement;

			if (tempMenuButton.title == "AdRemoval")
			{
                initializeInAppPurchases.Instance.BuyRemoveAds();
			}
			else if (tempMenuButton.title == "X")
			{
				inputMenu.TurnOff(true);
				// Closing without buying still marks the ad-removal menu as closed for
				// initializeTransition.
				initializeTransition.adRemovalMenuClosed = true;
			}
		}
	}

	//General functions
	public static void reverseMenus(Menu inputMenuIsOn, Menu inputMenuIsOff)
	{
		// Does nothing unless both menus were found.
		if (inputMenuIsOn != null && inputMenuIsOff != null)
		{
			inputMenuIsOn.TurnOff(true);
			inputMenuIsOff.TurnOn(true);
		}
	}

	public static void returnToMainMenu(Menu currentInputMenu)
	{
		currentInputMenu.TurnOff(true);
		PlayerMenus.GetMenuWithName("TheVisitor_InGame(Pause)").TurnOff(true);

		// Global integer variables 0 and 51 are reset before build index 6 is loaded as the only
		// scene.
		GlobalVariables.SetIntegerValue(0, 0, true);
		GlobalVariables.SetIntegerValue(51, 0, true);

		SceneManager.LoadScene(6, LoadSceneMode.Single);
	}

	public static void requestAdRemoval()
    {
		if(staticNoAds != null)
        {
			staticNoAds.SetActive(true);
        }
    }

	public static void purchaseAdRemoval()
	{
		initializeTransition.adRemovalPaid = true;
		initializeTransition.adRemovalMenuClosed = true;
		SaveLoad.Save();
		tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_AdRemovalMenu1");
		tempMenu.TurnOff(true);
	}

	public static void purchaseHintUnlock()
    {
		initializeHints.hintUnlock = true;

		// A count of 1000000000 maps to the UnlimitedHints menu in getInGameHintsMenu.
		initializeHints.hintTotal = 1000000000;
		SaveLoad.Load();

		// The bulb shows "inf" only where a "hintMenus(Clone)" is in the scene; the main menu has none.
		if (GameObject.Find("hintMenus(Clone)") != null)
			GameObject.Find("hintMenus(Clone)").transform.Find("bulb").GetComponent<Animator>().SetTrigger("inf");

		// Setting the unlock and the count again after Load means Save writes them, whatever Load
		// restored.
		initializeHints.hintUnlock = true;
		initializeHints.hintTotal = 1000000000;
		SaveLoad.Save();
	}

	public static void purchaseHintAmount()
    {
		// Three single increments send the bulb one trigger per step; starting from 1, it receives
		// 2, 3 and then 4.
		increaseHintTotal();
		increaseHintTotal();
		increaseHintTotal();
		SaveLoad.Save();
	}

	public static void increaseHintTotal()
    {
		// The bulb trigger is named after the new count, so going from 2 to 3 fires trigger 3.
		// This expects a hintMenus(Clone) object in the scene.
		initializeHints.hintTotal = initializeHints.hintTotal + 1;

		GameObject.Find("hintMenus(Clone)").transform.Find("bulb").GetComponent<Animator>().SetTrigger(initializeHints.hintTotal.ToString());
	}

	public static void decreaseHintTotal()
    {
		// The menu is looked up before and after the decrement so the two can be swapped. For
		// example, going from 3 to 2 turns off the 3Hints menu and turns on 2Hints.
		tempPreviousMenu = getInGameHintsMenu();

		initializeHints.hintTotal = initializeHints.hintTotal - 1;
		tempNextMenu = getInGameHintsMenu();

		Scene currentScene = SceneManager.GetActiveScene();
		Debug.Log("Active scene is '" + currentScene.name + "'.");

		// No menu swap happens in the mainMenu scene.
		if(currentScene.name != "mainMenu")
        {
			reverseMenus(tempPreviousMenu, tempNextMenu);
		}
	}

	public static Menu getInGameHintsMenu()
    {
		Debug.Log("Hint Total: '" + initializeHints.hintTotal);

		if (initializeHints.hintTotal == 0)
		{
			tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(0Hints)");
		}
		else if (initializeHints.hintTotal == 1)
		{
			tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(1Hints)");
		}
		else if (initializeHints.hintTotal == 2)
		{
			tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(2Hints)");
		}
		else if (initializeHints.hintTotal == 3)
		{
			tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(3Hints)");
		}
		else if (initializeHints.hintTotal > 3)
		{
			// Any count above three, including the unlocked 1000000000, uses the UnlimitedHints
			// menu; negative counts give null.
			tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(UnlimitedHints)");
		}
		else
        {
			tempMenu = null;
        }

		return tempMenu;
    }
}
