using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Film strip panels, each with an Animator whose bools are named "select_" plus the panel name.
/// </summary>
public class filmPanelStateMachine : MonoBehaviour
{
    public List<GameObject> filmPanels = new List<GameObject>();

    /// <summary>
    /// Shows the first numberOfPanels panels and hides the rest.
    /// </summary>
    public void setNumberOfPanels(int numberOfPanels)
    {
        for (int i = 0; i < filmPanels.Count; i++)
        {
            filmPanels[i].SetActive(i < numberOfPanels);
        }
    }

    public void selectPanel(string panelName, bool state)
    {
        foreach (GameObject panel in filmPanels)
        {
            panel.GetComponent<Animator>().SetBool("select_" + panelName, state);
        }
    }
}
