/*
 * Keeps the donation hotspot, text and button hidden. Start hides any that are active, and Update
 * repeats this every frame, so anything that turns them back on is undone by the next frame.
 */
using UnityEngine;

public class exceptionAppleDonations : MonoBehaviour
{
    public GameObject donationHotspot;
    public GameObject donationText;
    public GameObject donationButton;

    // Start is called before the first frame update
    void Start()
    {
        // The null checks let any of the three be left unassigned.
        if (donationHotspot != null && donationHotspot.activeSelf == true)
        {
            donationHotspot.SetActive(false);
        }
        if (donationText != null && donationText.activeSelf == true)
        {
            donationText.SetActive(false);
        }
        if (donationButton != null && donationButton.activeSelf == true)
        {
            donationButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (donationHotspot != null && donationHotspot.activeSelf == true)
        {
            donationHotspot.SetActive(false);
        }
        if (donationText != null && donationText.activeSelf == true)
        {
            donationText.SetActive(false);
        }
        if (donationButton != null && donationButton.activeSelf == true)
        {
            donationButton.SetActive(false);
        }
    }
}
