/*
 * Stores a destination scene index and marker index in the first saved-game slot, saves, then
 * loads build scene 1, so the next scene reads the destination back from the save data rather than
 * from this action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AC;

namespace AC{
    [System.Serializable]
    public class ActionCustomSwitchSceneOnPress : Action{
        public int destinationSceneIndex;
        public int destinationMarkerIndex;

        public ActionCustomSwitchSceneOnPress ()
        {
            this.isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Switch Scene";
            description = "Switch Scenes On A Button Press.";
        }
    
        public override float Run ()
        {
          SaveLoad.savedGames[0].destinationPlayerIndex = destinationMarkerIndex;
          SaveLoad.savedGames[0].destinationSceneIndex = destinationSceneIndex;
          Debug.Log("destinationSceneIndex custum action is " + SaveLoad.savedGames[0].destinationSceneIndex);
          // Saving after both writes puts the new destination on disk before LoadScene replaces
          // the current scene.
          SaveLoad.Save();
          SceneManager.LoadScene(1);
          return 0f;
        }
    }
}
