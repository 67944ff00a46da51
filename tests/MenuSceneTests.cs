/*
 * Exercises the scenes reached from the menu: the donation slider and its links at build index 4,
 * the hidden donation parts on the iPhone player, the end scene's outcome boxes at index 2, and
 * the ad-removal offer in the transition scene at index 1. Handle and Amount look the objects up
 * by name on every read, so they always follow what the scene currently holds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuSceneTests : GameTest
{
    static SpriteRenderer Handle => GameObject.Find("DonationSliderButton").GetComponent<SpriteRenderer>();
    static string Amount => GameObject.Find("DonationText").GetComponent<Text>().text;

    /// <summary>
    /// Presses on the handle's screen point, moves to the target x at world y 0, and releases. One
    /// engine step follows each event, so the slider sees press, drag and release in separate
    /// frames.
    /// </summary>
    static void DragHandleTo(float worldX)
    {
        Engine.MouseDown(Camera.main.WorldToScreenPoint(Handle.transform.position));
        Engine.Step();
        Engine.MouseMove(Camera.main.WorldToScreenPoint(new Vector3(worldX, 0f, 0f)));
        Engine.Step();
        Engine.MouseUp();
        Engine.Step();
    }

    [Fact]
    public void DonationSliderPicksTheAmountAndTheLinksOpen()
    {
        SaveLoad.savedGames.Add(new saveState());
        Engine.Start(4);
        Host.Frames(1f);
        // Before any drag the amount shows $4.00, the lowest step.
        Assert.Equal("$4.00", Amount);
        DragHandleTo(10f);
        // A far-right drag stops the handle at x 2.875 with $6.00 and the fourth sprite. A drag to
        // -0.5 gives $5.00 and the second sprite, and a far-left drag stops it at -2.875 with
        // $4.00 and the first sprite.
        Assert.Equal(2.875f, Handle.transform.position.x, 3);
        Assert.Equal("$6.00", Amount);
        controllerDonationSlider slider = GameObject.Find("GameManager").GetComponent<controllerDonationSlider>();
        Assert.Same(slider.sliderButtons[3], Handle.sprite);
        DragHandleTo(-0.5f);
        Assert.Same(slider.sliderButtons[1], Handle.sprite);
        Assert.Equal("$5.00", Amount);
        DragHandleTo(-10f);
        Assert.Equal(-2.875f, Handle.transform.position.x, 3);
        Assert.Same(slider.sliderButtons[0], Handle.sprite);
        Assert.Equal("$4.00", Amount);

        Host.Click("DonateButton");
        // Donate puts the amount currently chosen, $4.00 after the last drag, into the query of
        // the URL it opens.
        Assert.Contains("&amount=$4.00&", Application.openedURL);
        Host.Click("PlayMoreButton");
        Assert.StartsWith("https://play.google.com/store/apps/developer", Application.openedURL);
    }

    [Fact]
    public void AppleBuildsKeepTheDonationPartsHidden()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        SaveLoad.savedGames.Add(new saveState());
        Engine.Start(4);
        Engine.Step();
        Assert.Null(GameObject.Find("DonationSliderButton"));
        Assert.Null(GameObject.Find("DonateButton"));
        // Forcing the handle active again is undone within one step, so the Apple donation
        // component keeps the handle hidden after start and not only at load.
        GameObject.Find("GameManager").GetComponent<controllerDonationSlider>().sliderButton.SetActive(true);
        Engine.Step();
        Assert.Null(GameObject.Find("DonationSliderButton"));
    }

    [Fact]
    public void EndSceneShowsOneBoxOfEachPair()
    {
        // With alienKilled and humanKilled set, boxes 0, 3, 4 and 6 show, exactly one from each of
        // the pairs 0-1, 2-3, 4-5 and 6-7. Adding alienElectrocuted flips only the last pair, to
        // box 7.
        SaveLoad.savedGames.Add(new saveState { alienKilled = true, humanKilled = true });
        Engine.Start(2);
        Engine.Step();
        bool[] shown = new bool[8];
        for (int i = 0; i < 8; i++) shown[i] = GameObject.Find("box" + i) != null;
        Assert.Equal(new[] { true, false, false, true, true, false, true, false }, shown);

        SaveLoad.savedGames[0] = new saveState { alienKilled = true, humanKilled = true, alienElectrocuted = true };
        Engine.Start(2);
        Engine.Step();
        Assert.NotNull(GameObject.Find("box7"));
        Assert.Null(GameObject.Find("box6"));
    }

    [Fact]
    public void TransitionOffersAdRemovalWhenAnAdIsDueAndGoesOnWhenClosed()
    {
        Engine.Start(0);
        Host.Frames(3f);
        Host.Click("PlayButton");
        Host.Frames(5f);
        // Five seconds into S1 an ad has become due.
        Assert.True(initializeTransition.adTrigger);
        Host.Click("Gear");
        // Leaving for the main menu through the gear now stops in the transition scene, which
        // shows the noAds offer. Closing it with x reaches the main menu and clears both adTrigger
        // and adRemovalMenuClosed.
        Host.Click("toMainMenu");
        Host.Frames(2f);
        Assert.Equal("Transition", ActiveScene);
        Assert.NotNull(GameObject.Find("noAds"));
        Host.Click("x");
        Host.Frames(0.2f);
        Assert.Equal("mainMenu", ActiveScene);
        Assert.False(initializeTransition.adTrigger || initializeTransition.adRemovalMenuClosed);

        // With removal paid, starting the transition scene directly skips the offer and loads the
        // stored destination, index 4, within 0.2 seconds.
        initializeTransition.adTrigger = initializeTransition.adRemovalPaid = true;
        Progress.destinationSceneIndex = 4;
        Engine.Start(1);
        Host.Frames(0.2f);
        Assert.Equal("SceneDonations", ActiveScene);
    }
}
