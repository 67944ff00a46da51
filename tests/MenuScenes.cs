// Builders for the menu and end scenes the example does not play (build indices 2, 3, 4), as their scene
// data would hold them; story scenes not built here stand as bare scenes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class MenuScenes
{
    /// <summary>
    /// Indices 6 to 10 are registered as bare scenes holding only a main camera, under the names in
    /// the table, while 2, 3 and 4 get the builders below.
    /// </summary>
    public static void Register()
    {
        // The table is indexed by build index, so the blanks at 0, 1 and 5 keep S2 at 6 through S5
        // at 10. Only entries 6 to 10 are read.
        string[] names = { "", "", "EndScene", "SceneDirectorsCutMenu", "SceneDonations", "", "S2", "S2-Pipes", "S3", "S4", "S5" };
        for (int i = 6; i <= 10; i++) Engine.RegisterScene(i, names[i], () => MainCamera());
        Engine.RegisterScene(2, "EndScene", EndScene);
        // The directors' cut menu is the shared menu plus one clickable, scene5, at the origin,
        // which the tests click to leave for S5.
        Engine.RegisterScene(3, "SceneDirectorsCutMenu", () => { Menu(); Clickable("scene5", 0f, 0f); });
        Engine.RegisterScene(4, "SceneDonations", Donations);
    }

    /// <summary>Camera, canvas, sounds and the manager that every menu scene has.</summary>
    public static GameObject Menu()
    {
        MainCamera();
        Canvas();
        GameObject manager = Make("GameManager");
        initializeRootSettings root = manager.With<initializeRootSettings>();
        // Menu scenes get an empty part list, not a missing one.
        root.sceneParts = new List<GameObject>();
        root.SFX = Sounds();
        manager.With<interactFunctions>();
        manager.With<initializeHints>();
        return manager;
    }

    static void EndScene()
    {
        controllerEndScene end = Menu().With<controllerEndScene>();
        end.checkBoxes = new List<GameObject>();
        // The boxes are added in name order, so the end controller's checkBoxes index i matches
        // the object named box plus i that the tests look up.
        for (int i = 0; i < 8; i++) end.checkBoxes.Add(Make("box" + i));
    }

    /// <summary>
    /// A sprite with no image, only bounds of the given width and height centred at the origin. The
    /// slider's filled bar uses 6 by 1 and the handles use 1 by 1.
    /// </summary>
    public static Sprite Blank(float width, float height) => new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0f)) };

    static void Donations()
    {
        GameObject manager = Menu();
        Text amount = Make("DonationText").With<Text>();
        // The same Text serves both interactFunctions and the slider, so both show one amount.
        manager.GetComponent<interactFunctions>().donationTextValue = amount;
        controllerDonationSlider slider = manager.With<controllerDonationSlider>();
        slider.sliderDonateText = amount;
        slider.sliderFilled = Make("DonationSliderFilled", 0f, -2f);
        slider.sliderFilled.With<SpriteRenderer>().sprite = Blank(6f, 1f);
        slider.sliderEmpty = Make("DonationSliderEmpty", 0f, -2f);
        slider.sliderButton = Clickable("DonationSliderButton", 0f, -2f);
        slider.sliderButton.With<SpriteRenderer>().sprite = Blank(1f, 1f);
        // Four handle sprites. The tests see index 0 at the left end, 1 at x -0.5 and 3 at the
        // right end.
        for (int i = 0; i < 4; i++) slider.sliderButtons.Add(Blank(1f, 1f));
        GameObject donate = Clickable("DonateButton", 0f, -4f);
        Clickable("PlayMoreButton", 3f, 2f);
        Clickable("MainMenuButton", -3f, 2f);
        // Only the iPhone and macOS players get the Apple donation component, which is handed the
        // handle, the amount text and the Donate button that stay hidden there.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            exceptionAppleDonations apple = manager.With<exceptionAppleDonations>();
            apple.donationHotspot = slider.sliderButton;
            apple.donationText = amount.gameObject;
            apple.donationButton = donate;
        }
    }
}
