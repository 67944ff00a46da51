/*
 * Prepares the main menu on Awake. It makes sure a saved-game entry exists before loading, then
 * starts the generalFadeIn animation on each assigned menu button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class controllerMainMenu : MonoBehaviour
{
    public GameObject playButton;
    public GameObject continueButton;
    public GameObject playMoreButton;
    public GameObject donationsButton;
    public GameObject restoreButton;
    public GameObject restoredButton;

    void Awake()
    {
        // A default saveState is added first so savedGames[0] exists when Load runs and for later
        // reads.
        if(SaveLoad.savedGames.Count <= 0)
        {
            SaveLoad.savedGames.Add(new saveState());
            SaveLoad.Load();
        }

        // The null checks let a scene leave any button unassigned.
        if(playButton != null)
        {
            playButton.GetComponent<Animator>().Play("generalFadeIn");
        }
        if (continueButton != null)
        {
            continueButton.GetComponent<Animator>().Play("generalFadeIn");
        }
        if (playMoreButton != null)
        {
            playMoreButton.GetComponent<Animator>().Play("generalFadeIn");
        }
        if (donationsButton != null)
        {
            donationsButton.GetComponent<Animator>().Play("generalFadeIn");
        }
        if (restoreButton != null)
        {
            restoreButton.GetComponent<Animator>().Play("generalFadeIn");
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
