/*
 * Hides the restore button on every platform other than the macOS and iPhone players. It swaps
 * that button for the restored button once initializeInAppPurchases reports restored purchases.
 */
using UnityEngine;

public class exceptionAppleRestore : MonoBehaviour
{
    public GameObject restoreButton;
    public GameObject restoredButton;

    // Start is called before the first frame update
    void Start()
    {
        // Clears the restored flag so that only a restore after this scene starts triggers the
        // swap.
        initializeInAppPurchases.purchasesRestored = false;

        if (restoreButton != null && restoreButton.activeSelf == true && (Application.platform != RuntimePlatform.OSXPlayer && Application.platform != RuntimePlatform.IPhonePlayer))
        {
            restoreButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (restoreButton != null)
        {
            if (restoreButton.activeSelf == true && (Application.platform != RuntimePlatform.OSXPlayer && Application.platform != RuntimePlatform.IPhonePlayer))
            {
                restoreButton.SetActive(false);
            }

            // restoredButton must be assigned by then; it is shown with the generalFadeIn
            // animation.
            if(restoreButton.activeSelf == true && initializeInAppPurchases.purchasesRestored == true)
            {
                restoreButton.SetActive(false);
                restoredButton.SetActive(true);
                restoredButton.GetComponent<Animator>().Play("generalFadeIn");
            }
        }
    }
}
