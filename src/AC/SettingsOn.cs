/*
 * Swaps visible UI by enabling the Canvas on the object named Settings Screen and disabling the
 * one on Top Level Canvas.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

namespace AC
{
	[System.Serializable]
	public class SettingsOn : Action
	{

		public GameObject objectToAffect;
		public bool enabledState;

		public SettingsOn ()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Turn on Settings Menu";
			description = "This script causes the HUD to disappear and the Settings Menu to appear.";
		}

		public override float Run ()
		{

			// GameObject.Find matches by exact name and returns only active objects, so screens
			// are hidden by toggling Canvas.enabled rather than deactivating them.
			GameObject SettingsScreen = GameObject.Find ("Settings Screen");
 			Canvas SettingsCanvas = SettingsScreen.GetComponent<Canvas>();
			SettingsCanvas.enabled = true;

			GameObject MainScreen = GameObject.Find ("Top Level Canvas");
			Canvas MainScreenCanvas = MainScreen.GetComponent<Canvas>();
			MainScreenCanvas.enabled = false;

			return 0f;
		}

	}

}
