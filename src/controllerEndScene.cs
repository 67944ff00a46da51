/*
 * For each outcome stored in the first saved game, shows one of two checkbox objects, plus one
 * more pair for all three outcomes together.
 */
using System.Collections.Generic;
using UnityEngine;

public class controllerEndScene : MonoBehaviour
{
    public List<GameObject> checkBoxes;

    // Start is called before the first frame update
    void Start()
    {
        // Expects at least eight entries and a first saved game. Indices 0/1 track humanKilled,
        // 2/3 alienElectrocuted and 4/5 alienKilled, with the first of each pair shown when the
        // flag is set.
        if(SaveLoad.savedGames[0].alienKilled)
        {
            checkBoxes[4].SetActive(true);
            checkBoxes[5].SetActive(false);
        }
        else
        {
            checkBoxes[4].SetActive(false);
            checkBoxes[5].SetActive(true);
        }
        if (SaveLoad.savedGames[0].alienElectrocuted)
        {
            checkBoxes[2].SetActive(true);
            checkBoxes[3].SetActive(false);
        }
        else
        {
            checkBoxes[2].SetActive(false);
            checkBoxes[3].SetActive(true);
        }
        if (SaveLoad.savedGames[0].humanKilled)
        {
            checkBoxes[0].SetActive(true);
            checkBoxes[1].SetActive(false);
        }
        else
        {
            checkBoxes[0].SetActive(false);
            checkBoxes[1].SetActive(true);
        }

        // Index 7 shows only when all three flags are set; otherwise index 6 shows.
        if(SaveLoad.savedGames[0].alienKilled && SaveLoad.savedGames[0].alienElectrocuted && SaveLoad.savedGames[0].humanKilled)
        {
            checkBoxes[7].SetActive(true);
            checkBoxes[6].SetActive(false);
        }
        else
        {
            checkBoxes[7].SetActive(false);
            checkBoxes[6].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
