using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The transition scene (build index 1). When an ad is due and ads are not removed, the ad-removal
/// offer is shown first; then the saved destination scene loads.
/// </summary>
public class initializeTransition : MonoBehaviour
{
    public static bool adTrigger = false;
    public static bool adRemovalPaid = false;
    public static bool adRemovalMenuClosed = false;

    void Start()
    {
        StartCoroutine(transition());
    }

    IEnumerator transition()
    {
        // One frame first, so controllerMenu.Start has handed on this scene's noAds panel.
        yield return null;
        if (adTrigger && !adRemovalPaid)
        {
            controllerMenu.requestAdRemoval();
            // Set by x() and by the ad-removal menu.
            yield return new WaitWhile(() => adRemovalMenuClosed == false);
        }
        adTrigger = false;
        adRemovalMenuClosed = false;
        Debug.Log("transition to scene " + SaveLoad.savedGames[0].destinationSceneIndex);
        SceneManager.LoadScene(SaveLoad.savedGames[0].destinationSceneIndex, LoadSceneMode.Single);
    }
}
