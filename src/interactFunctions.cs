/*
 * Routes left clicks in 3D scenes to methods named after the clicked object, and holds the menu
 * buttons and the puzzle logic for several scenes. Each frame Update casts a ray through the
 * cursor, takes the first space-separated word of each hit's name, finds a public instance method
 * with that name by reflection and invokes it, passing the collider's GameObject when the method
 * takes one. The scene handlers read and set flags on SaveLoad.savedGames[0] to decide which
 * SwfClipController sequence to play and which delayed sounds to queue through
 * initializeRootSettings. Most of them first call disableAll so that no other BoxCollider can be
 * clicked while an animation runs. The menu buttons start fades through Utilities.sceneSwitchFade,
 * and Start spawns the hint and settings prefabs according to the active scene's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using FTRuntime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Awake stores one instance of this class in Instance. Because Update looks methods up by name,
/// any public instance method here can be the click target of a collider whose name starts with
/// that method's name.
/// </summary>
public class interactFunctions : MonoBehaviour
{
    /// <summary>
    /// Its text is copied as typed into the amount field of the donation URL that DonateButton
    /// builds.
    /// </summary>
    public Text donationTextValue;
    /// <summary>
    /// Loaded from Resources in Start. In gameplay scenes it is instantiated, while in mainMenu it
    /// is only read for the position of its first child.
    /// </summary>
    GameObject hintmenus;
    /// <summary>
    /// Settings prefab from Resources. It is instantiated in mainMenu, in EndScene and in gameplay
    /// scenes, but not in SceneDonations, SceneDirectorsCutMenu, Transition or S1.
    /// </summary>
    GameObject settingmenu;
    /// <summary>
    /// Sequence name that several scene handlers write next to a Play call. This class only writes
    /// it. Being static, it keeps its last value across scene loads.
    /// </summary>
    public static string seqDest = string.Empty;

    //[{row:pipe},{column:nob}]            
    int[,] pipes = {
        { 1, 2, 3, 4 },
        { 3, 3, 2, 2 },
        { 2, 1, 4, 3 },
        { 4, 5, 1, 1 }
    };
    /// <summary>
    /// Set in Awake, so it points at whichever instance woke most recently.
    /// </summary>
    public static interactFunctions Instance { get; set; }

    /// <summary>
    /// Static, but replaced with a new Utilities on every Awake. The menu buttons use it to build
    /// sceneSwitchFade coroutines, which run on this MonoBehaviour.
    /// </summary>
    private static Utilities utils;

    /// <summary>
    /// Runs before Start. When no saved game is held yet, a fresh saveState is added before
    /// SaveLoad.Load is called, so the list has a slot 0 to work on. resetScene runs on that slot
    /// on every Awake, whether or not anything was loaded.
    /// </summary>
    void Awake()
    {
        Instance = this;
        utils = new Utilities();
        if (SaveLoad.savedGames.Count <= 0)
        {
            SaveLoad.savedGames.Add(new saveState());
            SaveLoad.Load();
        }
        SaveLoad.savedGames[0].resetScene();
    }

    void Start()
    {
        // The scene name decides what UI is spawned. Gameplay scenes get the hint bulb and the
        // settings gear, EndScene gets only the gear, mainMenu gets a gear moved to the bulb's
        // spot, and the remaining four named scenes get neither.
        Scene scene = SceneManager.GetActiveScene();

        hintmenus = Resources.Load<GameObject>("hintMenus");
        settingmenu = Resources.Load<GameObject>("Settings");

        if (scene.name != "mainMenu" &&
            scene.name != "SceneDonations" &&
            scene.name != "SceneDirectorsCutMenu" &&
            scene.name != "Transition" &&
            scene.name != "S1")
        {
            if (scene.name != "EndScene")
            {
                Instantiate(hintmenus);
                Debug.Log("/////////////////////////TRIGGER//////////////////////");
                Debug.Log(SaveLoad.savedPersist.hintTotal);
                Debug.Log(SaveLoad.savedPersist.hintTotal.ToString());
                // must find this instantiated gameObject so we can set the trigger of the bulb's animator
                // trigger specifies the number of hints we have
                if (SaveLoad.savedPersist.hintTotal > 3)
                {
                    // Unity names the spawned copy "hintMenus(Clone)", which is the name Find
                    // looks up. A hintTotal above 3 fires the "inf" trigger. Any other nonzero
                    // count fires the trigger named by its digits, so 2 fires "2". A count of 0
                    // fires nothing and leaves the animator in its default state.
                    GameObject.Find("hintMenus(Clone)").transform.Find("bulb").GetComponent<Animator>().SetTrigger("inf");
                }
                else if (SaveLoad.savedPersist.hintTotal != 0)
                {
                    GameObject.Find("hintMenus(Clone)").transform.Find("bulb").GetComponent<Animator>().SetTrigger(SaveLoad.savedPersist.hintTotal.ToString());
                }
            }
            // The gear is added after the bulb. It is also added in EndScene, which has no bulb.
            Instantiate(settingmenu);
        }
        else
        {
            if(scene.name == "mainMenu"){
                // set setting gear to the same position as hint bulb
                var settingclone = Instantiate(settingmenu).transform.GetChild(0);
                // hintmenus is never instantiated in mainMenu, so this position is the one stored
                // on the prefab asset's first child. It is copied to the first child of the gear
                // clone.
                settingclone.position = hintmenus.transform.GetChild(0).position;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame before clicks are handled, so hint progress stays current even on
        // frames without a click.
        initializeHints.updateHintProgress();
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit[] hit;
            // Every hit within 100 units along the ray through the cursor is collected, not just
            // the nearest. One click can therefore call the handler of every collider stacked
            // under the cursor. A handler that calls disableAll does not stop the remaining hits
            // in this loop, because the hit list is already built.
            hit = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition), 100.0F);

            foreach (RaycastHit h in hit)
            {
                Debug.Log("raycast is " + h.transform.name.Split(' ')[0]);

                // The first space-separated word of the hit transform's name is the method name,
                // so a collider named "door 2" calls door. The lookup is case-sensitive and
                // limited to public instance methods, so static and private helpers such as
                // disableAll and slamDoor cannot be reached this way.
                MethodInfo method = GetType().GetMethod(h.transform.name.Split(' ')[0],
                    BindingFlags.Public |
                    BindingFlags.Instance);

                ParameterInfo[] parameterInfo = method.GetParameters();

                // When the method's first parameter type matches the collider's GameObject type,
                // that GameObject is passed in. Otherwise the method is invoked with no arguments,
                // which fits parameterless handlers such as bulb, x, Gear and the menu buttons.
                if (parameterInfo.Length > 0 &&
                    parameterInfo[0].ParameterType == h.collider.gameObject.GetType())
                {
                    Debug.Log("parameterType " + method.GetParameters()[0].ParameterType + " gameObjectType " + h.collider.gameObject.GetType());
                    method.Invoke(this, new GameObject[] { h.collider.gameObject });
                }
                else
                {
                    method.Invoke(this, new object[] { });
                }
                Debug.Log("game object hit " + h.collider.gameObject.name);
            }
        }
    }

    /// <summary>
    /// Follows transform.parent recursively and returns the root object. An object without a parent
    /// is returned as its own root.
    /// </summary>
    private static GameObject highestParent(GameObject obj)
    {
        if (obj.transform.parent == null)
        {
            Debug.Log("highest parent " + obj.transform.name);
            return obj;
        }
        return highestParent(obj.transform.parent.gameObject);
    }

    /// <summary>
    /// Finds every active GameObject and disables each BoxCollider on it. With the flag false,
    /// colliders whose root object is named parentName stay enabled, which is how bulb and Gear
    /// keep their own menu clickable. With the flag true, parentName is ignored and every
    /// BoxCollider found is disabled. Colliders on inactive objects and colliders of other types
    /// are not touched.
    /// </summary>
    public static void disableAll(string parentName, bool diableAll = false)
    {
        GameObject[] allObjects = FindObjectsOfType<GameObject>();
        // disable all colliders exept for the parentName
        for (int i = 0; i < allObjects.Length; i++)
        {
            if (allObjects[i].GetComponent<BoxCollider>() != null)
            {
                if (!diableAll)
                {
                    GameObject goParent = highestParent(allObjects[i]);
                    if (goParent.name != parentName)
                    {
                        allObjects[i].GetComponent<BoxCollider>().enabled = false;
                    }
                }
                else
                {
                    allObjects[i].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Re-enables every BoxCollider on active objects, including any that were disabled for other
    /// reasons. It undoes disableAll wholesale rather than restoring the earlier state of each
    /// collider.
    /// </summary>
    public static void enableAll()
    {
        GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
        // enable all colliders
        for (int i = 0; i < allObjects.Length; i++)
        {
            if (allObjects[i].GetComponent<BoxCollider>() != null)
            {
                allObjects[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    public void PlayButton()
    {
        // The new game is started in the save data before the fade coroutine begins, so the scene
        // at build index 5 starts from the fresh state.
        SaveLoad.StartNewGame();
        // do transition, but load scene index 5
        StartCoroutine(utils.sceneSwitchFade(5, 1.5f)); // maingame
    }

    public void ContinueButton()
    {
        //set back to level 1 because may have reached end scene but not new game
        SaveLoad.Load();
        // Load runs first so that resetScene acts on the slot that was just loaded.
        SaveLoad.savedGames[0].resetScene();
        // ^ binds tighter than ||, so this reads (alienKilled XOR alienElectrocuted) OR
        // (humanKilled XOR alienElectrocuted). With alienKilled true and alienElectrocuted false
        // the first part is true, so the destination becomes build index 2. With all three flags
        // false, both XORs are false and the saved destination is kept.
        if (SaveLoad.savedGames[0].alienKilled ^ SaveLoad.savedGames[0].alienElectrocuted
            || SaveLoad.savedGames[0].humanKilled ^ SaveLoad.savedGames[0].alienElectrocuted)
        {
            SaveLoad.savedGames[0].destinationSceneIndex = 2;  //make sure level 2 if returning to endscene
        }
        // do transition to the saved destination scene
        StartCoroutine(utils.sceneSwitchFade(SaveLoad.savedGames[0].destinationSceneIndex, 1.5f));
    }

    public void RestoreButton()
    {
        // works on Apple platforms only; exceptionAppleRestore hides the button elsewhere
        initializeInAppPurchases.Instance.RestorePurchases();
    }

    public void DirectorsCutButton()
    {
        StartCoroutine(utils.sceneSwitchFade(3, 0.5f)); // filmStrip menu
    }
    public void DonationsButton()
    {
        StartCoroutine(utils.sceneSwitchFade(4, 0.5f)); // Donations menu
    }

    public void MainMenuButton()
    {
        StartCoroutine(utils.sceneSwitchFade(0, 0.5f)); // mainmenu menu
    }

    public void DonateButton()
    {
        // Builds a donations query string from fixed business, country, item and currency values
        // plus the amount read from donationTextValue, then passes it to Application.OpenURL. The
        // amount is not URL-encoded, so it enters the query exactly as typed.
        string url = string.Empty;
        string theEmail = "support@bralanix.example";

        string business = theEmail;
        string itemName = "Donation";
        string country = "CA";
        string amount = donationTextValue.text;
        string currency = "CAD";
        url = "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=" + business
            + "&lc=" + country
            + "&amount=" + amount
            + "&item_name=" + itemName
            + "&currency_code=" + currency
            + "&bn=" + "PP%2dDonationsBF";
        Application.OpenURL(url);
    }

    public void PlayMoreButton()
    {
        string url = "https://play.google.com/store/apps/developer?id=Bralanix%20Games%20Inc.";
        // Opens the store's developer page with whatever handler the platform uses for URLs.
        Application.OpenURL(url);
    }

    // scene  will not reach end scene in this nextscene
    public void scene5()
    {
        // Fades to build index 10 with the same 1.5 second argument that PlayButton and
        // ContinueButton pass.
        StartCoroutine(utils.sceneSwitchFade(10, 1.5f));  // S5 index in build
    }

    public void bulb()
    {
        // With no hints left and no hint on screen, the purchase board is shown instead. Every
        // collider outside hintMenus(Clone) is disabled so that only the board can be clicked, and
        // x re-enables them when the board closes.
        if (SaveLoad.savedPersist.hintTotal == 0 && !SaveLoad.savedGames[0].hintActive)
        {
            // wouldnt let me get access to "hintboard" so I went to top level "hintmenus"
            disableAll("hintMenus(Clone)"); // names are bulbCol/toggleCol/hintboard
            GameObject.Find("hintMenus(Clone)").transform.Find("hintboard").gameObject.SetActive(true);
        }
        else if (!SaveLoad.savedGames[0].hintActive)
        {
            // When no hint is active, one hint is spent unless hintUnlock is set. The decrement
            // goes to initializeHints.hintTotal, and the bulb trigger is set from the new count,
            // so 3 becomes 2 and fires "2". While a hint is already active, a click does nothing.
            if (!initializeHints.hintUnlock)
            {
                initializeHints.hintTotal--;
                GameObject.Find("hintMenus(Clone)").transform.Find("bulb").GetComponent<Animator>().SetTrigger(initializeHints.hintTotal.ToString());
            }
            // check if total progress is 400 then give hint
            initializeHints.updateHintProgress();
            // Progress is refreshed first. Reaching exactly 400 awards an extra hint through
            // controllerMenu before the hint names are updated for that progress.
            if (initializeHints.currentHintProgress == 400)
            {   
                controllerMenu.increaseHintTotal();
            }
            initializeHints.updateHintNames(initializeHints.currentHintProgress);

            // Once hintActive is set, both branches above are skipped on later clicks until
            // something clears it.
            initializeHints.hintAnimate = true;
            SaveLoad.savedGames[0].hintActive = true;

            // set previous progress now that we have finisihed update hint for progress bar
            // so we can animate it in
            initializeHints.previousHintProgress = initializeHints.currentHintProgress;
            // Both the persistent hint data and the game slot are saved, so the spent hint
            // survives a restart.
            SaveLoad.savedPersist.Save();
            SaveLoad.Save();
        }
    }

    public void hintboard3()
    {
        // Starts the purchase, then closes the menus through x, which also re-enables the
        // colliders that bulb disabled. hintboardInf and turnoff follow the same pattern.
        initializeInAppPurchases.Instance.BuyHints3();
        x();
    }

    public void hintboardInf()
    {
        initializeInAppPurchases.Instance.BuyHintsAll();
        x();
    }

    public void turnoff()
    {
        initializeInAppPurchases.Instance.BuyRemoveAds();
        x();
    }

    public void x()
    {
        // Colliders are re-enabled first, and then each menu that can be found is hidden: the hint
        // board, the no-ads menu and the settings menu. GameObject.Find skips inactive objects, so
        // each check passes only for a root that exists in this scene and is active.
        enableAll();
        // set hintmenus to inactive
        if (GameObject.Find("hintMenus(Clone)") != null)
        {
            GameObject.Find("hintMenus(Clone)").transform.Find("hintboard").gameObject.SetActive(false);
        }
        // x in noAds clone close ad camn activation menu
        if (GameObject.Find("noAds") != null)
        {
            GameObject.Find("noAds").SetActive(false);
            initializeTransition.adRemovalMenuClosed = true;
        }
        // set settingsmenu to inactive
        if (GameObject.Find("Settings(Clone)") != null)
        {
            GameObject.Find("Settings(Clone)").transform.Find("SettingsMenu").gameObject.SetActive(false);
        }
    }

    public void Gear()
    {
        // Only the settings clone's colliders stay clickable while the menu is open. If music was
        // muted in a saved session, note is called so that the noMusic icon shows. note also sets
        // musicMute again, mutes BackgroundSound and saves, so opening the gear re-applies the
        // mute.
        disableAll("Settings(Clone)");
        GameObject.Find("Settings(Clone)").transform.Find("SettingsMenu").gameObject.SetActive(true);
        // hide note/show noMusic if needed
        if (SaveLoad.savedPersist.musicMute)
        {
            note();
        }
    }
    /// <summary>
    /// note and noMusic swap the two icons so that the visible one reverses the state: clicking
    /// note mutes and shows noMusic, and clicking noMusic unmutes and shows note. Each saves the
    /// flag at once.
    /// </summary>
    public void note()
    {
        SaveLoad.savedPersist.musicMute = true;
        GameObject.Find("Settings(Clone)").transform.Find("SettingsMenu").Find("noMusic").gameObject.SetActive(true);
        GameObject.Find("Settings(Clone)").transform.Find("SettingsMenu").Find("note").gameObject.SetActive(false);
        GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute = true;
        SaveLoad.savedPersist.Save();
    }

    public void noMusic()
    {
        SaveLoad.savedPersist.musicMute = false;
        GameObject.Find("Settings(Clone)").transform.Find("SettingsMenu").Find("noMusic").gameObject.SetActive(false);
        GameObject.Find("Settings(Clone)").transform.Find("SettingsMenu").Find("note").gameObject.SetActive(true);
        GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute = false;
        // Besides unmuting BackgroundSound, the scene's background effects are unmuted through
        // initializeRootSettings.
        initializeRootSettings.unmuteBGSFX();
        SaveLoad.savedPersist.Save();
    }

    /// <summary>
    /// Progress is saved before MainMenuButton starts the fade, so the Load in ContinueButton later
    /// resumes from this point.
    /// </summary>
    public void toMainMenu()
    {
        // used for quit game menu, save curent progress so user can click continue to get to the same point they qiet
        SaveLoad.Save();
        // load the main menu scene
        MainMenuButton();
    }

    // end scene
    public void frog(GameObject obj)
    {
        // There are three outcomes. After the worm is eaten, a click matters only while fishRod is
        // set: the rod log plays the visitor's jump and visitorRod is set, which unlocks the
        // S_VisitorRod steps in rodLog. Before that, with the worm on the branch, wormJump is
        // hidden and the attack plays with its sounds queued at staggered delays, setting eaten.
        // Otherwise the frog only wakes.
        if (SaveLoad.savedGames[0].eaten)
        {
            if (SaveLoad.savedGames[0].fishRod)
            {
                // An empty name with the flag true disables every BoxCollider in the scene. None
                // of the scene handlers turn them back on themselves.
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("L_Guts");
                initializeRootSettings.Find("rodLog").GetComponent<SwfClipController>().Play("N_JumpVisitor");
                initializeRootSettings.playSFX("cartoon008", 0);
                SaveLoad.savedGames[0].visitorRod = true;
            }
        }
        else
        {
            if (SaveLoad.savedGames[0].onBranch)
            {
                disableAll(string.Empty, true);
                initializeRootSettings.Find("wormJump").SetActive(false);
                obj.GetComponent<SwfClipController>().Play("N_Attack");
                initializeRootSettings.playSFX("frogribbet", 0);
                initializeRootSettings.playSFX("WHIP", .625f);  // 11 is in 18 fps = 0.61111
                initializeRootSettings.playSFX("bartgulpb", 1f);
                initializeRootSettings.playSFX("Ballon", 3f);
                initializeRootSettings.playSFX("SPLAT1", 3.875f);  // 11 is in 18 fps = 0.61111 
                SaveLoad.savedGames[0].eaten = true;
            }
            else
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("O_Wake");
                initializeRootSettings.playSFX("frogribbet", 0);
                initializeRootSettings.playSFX("frogribbet", 1);
            }
        }
    }

    // end scene
    public void branch(GameObject obj)
    {
        // The first click breaks the branch and moves the collider's local centre to (1.8, -4, 0),
        // so later raycasts test the box at that offset.
        if (!SaveLoad.savedGames[0].branchBroke)
        {
            SaveLoad.savedGames[0].branchBroke = true;
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("N_BranchBreak");
            initializeRootSettings.playSFX("snap", 0);
            initializeRootSettings.playSFX("breakarm", 0.33f);  // 7 is in 18 fps = 0.3888
            initializeRootSettings.playSFX("splash2", 0.8f);  //16 18 fps = 0.88
            obj.GetComponent<BoxCollider>().center = new Vector3(1.8f, -4);
        }
        else
        {
            // The second click, once the branch is broken, sets onBranch. wormJump is shown
            // playing the first sequence of this object's own clip, and the meteor starts
            // floating. After that both flags are set and clicks do nothing.
            if (!SaveLoad.savedGames[0].onBranch)
            {
                SaveLoad.savedGames[0].onBranch = true;
                disableAll(string.Empty, true);
                GameObject gameObj = initializeRootSettings.Find("wormJump");
                initializeRootSettings.playSFX("cartoon008", 0);
                gameObj.SetActive(true);
                gameObj.GetComponent<SwfClipController>().Play(obj.GetComponent<SwfClip>().clip.Sequences[0].Name);
                initializeRootSettings.Find("meteor").GetComponent<SwfClipController>().Play("L_IdleFloating");
            }
        }
    }

    // end scene, stumpbroke set if scene is reset
    public void bird(GameObject obj)
    {
        // Acts only until stumpBroke is set. goneBird, set by plants, decides between breaking the
        // stump, which sets stumpBroke, and a shake that can repeat.
        if (!SaveLoad.savedGames[0].stumpBroke)
        {
            disableAll(string.Empty, true);
            // we sent the a different animation event becaue drfferent gameObjects hit the same scene.
            // the bird (first event) or the birdFly(second event) . The wormJump has no animtion event that directs to bird()
            // so that would never hit here 
            if (SaveLoad.savedGames[0].goneBird)
            {
                obj.GetComponent<SwfClipController>().Play("N_StumpBreak");
                initializeRootSettings.playSFX("treebreak2", 0);
                SaveLoad.savedGames[0].stumpBroke = true;
            }
            else
            {
                obj.GetComponent<SwfClipController>().Play("O_StumpShake");
                initializeRootSettings.playSFX("flapping", 0);
            }
        }
    }

    // end scene
    public void plants(GameObject obj)
    {
        // Once the worm is eaten, the first click sends the bird away: goneBird is set, the stump
        // goes empty and birdFly is shown playing this object's first sequence. If only the branch
        // is broken, the bird looks over, and this can repeat. After goneBird both checks fail.
        if (SaveLoad.savedGames[0].eaten && !SaveLoad.savedGames[0].goneBird)
        {
            SaveLoad.savedGames[0].goneBird = true;
            initializeRootSettings.Find("bird").GetComponent<SwfClipController>().Play("L_StumpEmpty");
            GameObject gameObj = initializeRootSettings.Find("birdFly");
            disableAll(string.Empty, true);
            initializeRootSettings.playSFX("flapping", 0);
            gameObj.SetActive(true);
            gameObj.GetComponent<SwfClipController>().Play(obj.GetComponent<SwfClip>().clip.Sequences[0].Name);
        }
        else
        {
            if (SaveLoad.savedGames[0].branchBroke && !SaveLoad.savedGames[0].goneBird)
            {
                disableAll(string.Empty, true);
                initializeRootSettings.Find("bird").GetComponent<SwfClipController>().Play("O_BirdLook");
            }
        }
    }

    // end scene
    public void rod(GameObject obj)
    {
        // With the stump broken, the rod and the bird are hidden and rodLog is shown playing the
        // rod's first sequence. This sets rodOn, which meteor needs. The hidden rod can no longer
        // be hit by the raycast. Before that, clicks only play the pickup.
        if (SaveLoad.savedGames[0].stumpBroke)
        {
            disableAll(string.Empty, true);
            obj.SetActive(false);
            initializeRootSettings.Find("bird").SetActive(false);
            GameObject gameObj = initializeRootSettings.Find("rodLog");
            gameObj.SetActive(true);
            initializeRootSettings.playSFX("splash", 1.3f); //23 is in 18 fps=1.3=
            gameObj.GetComponent<SwfClipController>().Play(obj.GetComponent<SwfClip>().clip.Sequences[0].Name);
            SaveLoad.savedGames[0].rodOn = true;
        }
        else
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Pickup");
        }
    }

    // end scene
    public void rodLog(GameObject obj)
    {
        // There are two phases. While visitorRod and fishRod are both set, bends counts clicks:
        // the pre-increment turns 0 into "S_VisitorRod1", so clicks one to four play S_VisitorRod1
        // to S_VisitorRod4, and from 4 on N_VisitorRod5 plays without incrementing. Otherwise,
        // with a fish on the line, the rod bends, the fish returns to the meteor and fishRod is
        // cleared, so meteor can hook it again.
        if (SaveLoad.savedGames[0].visitorRod && SaveLoad.savedGames[0].fishRod)
        {
            disableAll(string.Empty, true);
            if (SaveLoad.savedGames[0].bends >= 4)
            {
                // need to set to 5 because visitor will take over.
                obj.GetComponent<SwfClipController>().Play("N_VisitorRod5");
                // tug tug here is in the middle of tthe back and forth
                initializeRootSettings.playSFX("cartoon053", 0);
            }
            else
            {
                obj.GetComponent<SwfClipController>().Play("S_VisitorRod" + ++SaveLoad.savedGames[0].bends);
            }
            Debug.Log("bends num is " + SaveLoad.savedGames[0].bends);
        }
        else
        {
            if (SaveLoad.savedGames[0].fishRod)
            {
                disableAll(string.Empty, true);
                // fish needs to be a goble or sprite with scripts
                obj.GetComponent<SwfClipController>().Play("O_Bend");
                initializeRootSettings.playSFX("a_la_peche", 0);
                initializeRootSettings.playSFX("a_la_peche", 1.25f); //20 is in 18 fps = 1.1111+Time.deltaTime
                initializeRootSettings.Find("fish").GetComponent<SwfClipController>().Play("S_FishToMeteor");
                SaveLoad.savedGames[0].fishRod = false;
            }
        }
    }

    // end scene
    public void meteor(GameObject obj)
    {
        // With the rod placed and no fish on it, the meteor plunges, the fish moves to the rod,
        // fishRod is set and the rod log bites. With a fish already on, nothing happens. Before
        // rodOn, a click while the worm is on the branch plays the plunge and fish animations
        // without changing any flag or disabling colliders, so it can repeat.
        if (SaveLoad.savedGames[0].rodOn)
        {
            if (!SaveLoad.savedGames[0].fishRod)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("N_Plunge");
                initializeRootSettings.playSFX("splash2", 0.5f);
                initializeRootSettings.Find("fish").GetComponent<SwfClipController>().Play("S_FishToRod");
                SaveLoad.savedGames[0].fishRod = true;
                initializeRootSettings.Find("rodLog").GetComponent<SwfClipController>().Play("S_Bite");
            }
        }
        else
        {
            if (SaveLoad.savedGames[0].onBranch)
            {
                obj.GetComponent<SwfClipController>().Play("N_Plunge");
                initializeRootSettings.Find("fish").GetComponent<SwfClipController>().Play("S_FishToRod");
            }
        }
    }

    // end scene
    public void bgWeb(GameObject obj)
    {
        // The spider reaction can repeat until appleEaten is set. Colliders stay enabled, so each
        // click restarts it.
        if (!SaveLoad.savedGames[0].appleEaten)
        {
            obj.GetComponent<SwfClipController>().Play("O_Spider");
            initializeRootSettings.playSFX("cartoon053", 0);
        }
    }

    // end scene
    public void visitorbarf(GameObject obj)
    {
        // Needs firstKnob, which door's first swat sets, and runs once. It sets appleEaten, which
        // moves door on to its second-knob branch and stops bgWeb.
        if (SaveLoad.savedGames[0].firstKnob && !SaveLoad.savedGames[0].appleEaten)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_EatApple");
            initializeRootSettings.playSFX("WHIP", .2f);  // 4 is in 18 fps = 0.22; set to 0.2 so they bottom of visitor tongue hits at apple location
            initializeRootSettings.playSFX("bartgulpb", 1f);
            initializeRootSettings.playSFX("squish-v1", 1.58f);
            SaveLoad.savedGames[0].appleEaten = true;
        }
    }

    // end scene
    public void cat(GameObject obj)
    {
        // The kill branch runs once pipesDone is set and catKill is not, and it sets catKill for
        // door. Otherwise, after door's second knob, the first click turns the other object round
        // and sets triedHole, which unlocks upBranch and quiets door's knob branch. Later clicks
        // play the knock and set seqDest to N_Sneaky.
        if (SaveLoad.savedGames[0].pipesDone && !SaveLoad.savedGames[0].catKill)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Bum");
            // two meows here
            initializeRootSettings.playSFX("cartoon008", 0);
            initializeRootSettings.playSFX("SQUISH-v2", 0.75f);
            initializeRootSettings.playSFX("agressive", 1.25f);
            initializeRootSettings.playSFX("SPLAT3", 2.25f);
            initializeRootSettings.playSFX("meow", 3.75f);
            // goes to referenc otherGameObject
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_WindowSplatBarf");
            SaveLoad.savedGames[0].catKill = true;
        }
        else
        {
            if (SaveLoad.savedGames[0].secondKnob)
            {
                disableAll(string.Empty, true);
                if (!SaveLoad.savedGames[0].triedHole)
                {
                    obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_TurnAround");
                    obj.GetComponent<SwfClipController>().Play("L_Sneaky");
                    SaveLoad.savedGames[0].triedHole = true;
                }
                else
                {
                    // visitor hit the knocker
                    obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("N_VisitorKnock");
                    // 31 is in 18 fps =1.77777
                    initializeRootSettings.playSFX("thwack", 1.7f);
                    seqDest = "N_Sneaky";
                    // meow is at the start of swfClip
                    initializeRootSettings.playSFX("cat", 2f);
                }
            }
        }
    }

    // end scene
    public void upBranch(GameObject obj)
    {
        // visitor is hit on branch
        // start at upbranch
        if (SaveLoad.savedGames[0].triedHole)
        {
            // disableCollider so "upBranch" cant restart animation!!!!!!!!!
            disableAll(string.Empty, true); 
            // No flag is set here, so the branch can be pulled again whenever colliders are
            // enabled and triedHole is still set.
            obj.GetComponent<SwfClipController>().Play("O_PullBranch");
            initializeRootSettings.playSFX("cartoon053", 0);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("N_VisitorBranch");
            initializeRootSettings.playSFX("WHIP", 0.1f);  //when the female visitor should start whipping
            seqDest = "N_SlideIn";
        }
    }

    // end scene
    public void door(GameObject obj)
    {
        // States are checked in order. After catKill, refs[0] opens the door. With secondKnob set
        // but no triedHole, the knob on refs[1] jumps. With secondKnob and triedHole both set,
        // nothing happens. Before secondKnob, appleEaten decides between N_JumpAgain, which sets
        // secondKnob, and the first swat, which sets firstKnob and unlocks visitorbarf.
        if (SaveLoad.savedGames[0].catKill)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_OpenDoor");
            initializeRootSettings.playSFX("dooropen", 1f);  // wait till the visitor is half way through door
        }
        else
        {
            // in window
            if (SaveLoad.savedGames[0].secondKnob)
            {
                if (!SaveLoad.savedGames[0].triedHole)
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("O_KnobJumpUp");
                    initializeRootSettings.playSFX("cartoon008", 0);
                    seqDest = "S_KnobSlipDown";
                    initializeRootSettings.playSFX("squish-v1", 1f);   // ball pops severl times here
                }
            }
            else
            {
                // doorknob
                if (SaveLoad.savedGames[0].appleEaten)
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("N_JumpAgain");
                    initializeRootSettings.playSFX("cartoon008", 0);
                    initializeRootSettings.playSFX("squish-v1", 2f);  // ball pops several times here, wwhich is the second bounce
                    SaveLoad.savedGames[0].secondKnob = true;
                }
                else
                {
                    if (!SaveLoad.savedGames[0].appleEaten)
                    {
                        disableAll(string.Empty, true);
                        obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("L_WaitingNoVisitorApple");
                        disableAll(string.Empty, true);
                        obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("O_VisitorSwat");
                        initializeRootSettings.playSFX("cat", 0);
                        initializeRootSettings.playSFX("cartoon008", 0);
                        seqDest = "S_NoticeVisitor";
                        SaveLoad.savedGames[0].firstKnob = true;
                    }
                }
            }
        }
    }

    // end scene
    public void Puzzle(GameObject obj)
    {
        // The knob number is the last character of the clicked object's name, and the pipe number
        // is the last character of the puzzle clip's current sequence. An object whose name ends
        // in 2, clicked while the puzzle shows "L_P3", calls pipePuzzle(2, 3). Only one character
        // is parsed, and both values must be 1 to 4 to index the table.
        string nowSeq = GameObject.Find("puzzle").GetComponent<SwfClip>().sequence;
        pipePuzzle(int.Parse(obj.name.Substring(obj.name.Length - 1)), int.Parse(nowSeq.Substring(nowSeq.Length - 1)));
    }

    // end scene
    public void pipePuzzle(int nob, int pipe)
    {
        // The 4 by 4 pipes table is indexed as [nob - 1, pipe - 1]. With nob 2 and pipe 3 that is
        // row { 3, 3, 2, 2 }, column 2, which gives 2. seqDest then becomes "L_P2" and the puzzle
        // plays "O_P3P2".
        Debug.Log("nob is " + nob + " pipe is " + pipe + " PipeDest is " + pipes[nob - 1, pipe - 1]);
        seqDest = "L_P" + pipes[nob - 1, pipe - 1];  // make Dest sequnce flow accordingly
        Debug.Log("O_P" + pipe + "P" + pipes[nob - 1, pipe - 1]);
        GameObject.Find("puzzle").GetComponent<SwfClipController>().Play("O_P" + pipe + "P" + pipes[nob - 1, pipe - 1]);
        initializeRootSettings.playSFX("flame", 0);
    }

    // end scene
    public void bgSink(GameObject obj)
    {
        // In this class, ladyClean is true only from the start of ladyDistract until its
        // six-second wait ends, so the sink can spill, once, only in that window. sinkOver then
        // changes how ladyDistract ends.
        if (SaveLoad.savedGames[0].ladyClean && !SaveLoad.savedGames[0].sinkOver)
        {
            SaveLoad.savedGames[0].sinkOver = true;
            obj.GetComponent<SwfClipController>().Play("S_Spill");
            initializeRootSettings.playSFX("watf", 0);
        }
    }

    // lady house scene
    public void dog(GameObject obj)
    {
        // Can repeat: no flag is checked or set, and colliders stay enabled.
        obj.GetComponent<SwfClipController>().Play("O_Growl");
        initializeRootSettings.playSFX("dog_growl1", 0);
    }

    // lady house scene
    public void drawer(GameObject obj)
    {
        // Acts only while the drawer is shut. Outside the cleaning window, refs[0] opens and slams
        // it with seqDest L_IdleWash, but drawerOpen stays false. During the window the drawer
        // opens for good by setting drawerOpen, which knife and ladyDistract read.
        if (!SaveLoad.savedGames[0].drawerOpen)
        {
            if (!SaveLoad.savedGames[0].ladyClean)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("N_OpenDrawer");
                initializeRootSettings.playSFX("dooropen", 0);
                initializeRootSettings.playSFX("doorslam", .6f);  // set to 11 in 18fps = 0.6111
                seqDest = "L_IdleWash";
            }
            else
            { // ladyClean
                disableAll(string.Empty, true);
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("N_CleanDrawerOpen");
                SaveLoad.savedGames[0].drawerOpen = true;
                initializeRootSettings.playSFX("dooropen", 0);
            }
        }
    }

    // lady house scene
    public void knife(GameObject obj)
    {
        // Outside the cleaning window the lift is a reaction that can repeat. During the window,
        // with the drawer open, the knife is set once through knifeSet. ladyDistract needs
        // knifeSet for the fatal ending and clears it on the no-spill drawer ending.
        if (!SaveLoad.savedGames[0].ladyClean)
        {
            obj.GetComponent<SwfClipController>().Play("O_Lift");
            initializeRootSettings.playSFX("unsheath", 0);
        }
        else
        {
            if (SaveLoad.savedGames[0].drawerOpen && !SaveLoad.savedGames[0].knifeSet)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("S_Setup");
                initializeRootSettings.playSFX("unsheath", 0);
                SaveLoad.savedGames[0].knifeSet = true;
            }
        }
    }

    // lady house scene
    public void thermostat(GameObject obj)
    {
        // Two independent checks that cannot both pass, since the first needs ladyDead false and
        // the second needs it true. While the lady is alive and not cleaning, the switch-off plays
        // and can repeat. After her death, thermo counts clicks up to 4, and the pre-increment
        // turns 0 into L_Idle1 and S_Idle1.
        if (!SaveLoad.savedGames[0].ladyClean && !SaveLoad.savedGames[0].ladyDead)
        {
            disableAll(string.Empty, true);
            // we can set the off overlay simepl to true instead of using animation event
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("O_TurnOffThermo");
            // thermo clicking instead of lady hitting off.
            obj.GetComponent<SwfClipController>().Play("S_Idle1");
            initializeRootSettings.playSFX("click1", .9f);  // 17 is in 18 fps = 0.9445
        }

        if (SaveLoad.savedGames[0].ladyDead && SaveLoad.savedGames[0].thermo<4)
        {
            obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("L_Idle" + ++SaveLoad.savedGames[0].thermo);
            obj.GetComponent<SwfClipController>().Play("S_Idle" + SaveLoad.savedGames[0].thermo);
            initializeRootSettings.playSFX("click1", 0);
            // At 3 the background loop changes from fan to fan_wav. At 4 it changes back, refs[2]
            // breaks and counting stops, since later clicks fail thermo < 4. vent reads the final
            // count.
            if (SaveLoad.savedGames[0].thermo == 3)
            {
                // switch to other bg sound
                initializeRootSettings.stopBGSFX("fan", 0);
                initializeRootSettings.playSFX("fan_wav", true);
            }
            else if (SaveLoad.savedGames[0].thermo == 4)
            {
                // switch to other bg sound
                initializeRootSettings.stopBGSFX("fan_wav", 0);
                initializeRootSettings.playSFX("fan", true);
                disableAll(string.Empty, true);
                obj.GetComponent<reference>().refs[2].GetComponent<SwfClipController>().Play("S_Break");
                initializeRootSettings.playSFX("doorfall", 1f);
            }
        }
    }

    // lady house scene
    public void vent(GameObject obj)
    {
        // Needs visitorFridge from light. A thermostat count of 4 or more plays S_Vent, and a
        // lower count plays S_Vent2. No flag is set, so this repeats when clicked again.
        if (SaveLoad.savedGames[0].visitorFridge)
        {
            disableAll(string.Empty, true);
            if (SaveLoad.savedGames[0].thermo >= 4)
            {
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Vent");
                initializeRootSettings.playSFX("ax1", .2f);    // set to 4 in 18 fps = 0.2222; was early
            }
            else
            {
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Vent2");
            }
        }
    }

    // lady house scene
    public void visitor(GameObject obj)
    {
        // After the lady's death, the first click sets visitorCounter, which light needs. Before
        // her death, outside the cleaning window, the visitor jumps while refs[0] looks over, and
        // this can repeat.
        if (SaveLoad.savedGames[0].ladyDead)
        {
            if (!SaveLoad.savedGames[0].visitorCounter)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("S_Counter");
                initializeRootSettings.playSFX("cartoon008", 0.2f);
                SaveLoad.savedGames[0].visitorCounter = true;
            }
        }
        else
        {
            if (!SaveLoad.savedGames[0].ladyClean)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("O_JumpUp");
                initializeRootSettings.playSFX("cartoon008", 0.2f);
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("O_Look");
            }
        }
    }

    // lady house scene
    public void light(GameObject obj)
    {
        // Runs once. visitorFridge, set here, is the gate for vent.
        if (SaveLoad.savedGames[0].visitorCounter && !SaveLoad.savedGames[0].visitorFridge)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Swing");
            initializeRootSettings.playSFX("WHIP", 0);
            initializeRootSettings.playSFX("ax1", .3f);  // wait for hit ax at 6  is 6/18=.33
            SaveLoad.savedGames[0].visitorFridge = true;
        }
    }

    // lady house scene
    public void blender(GameObject obj)
    {
        // blenderOn is set before the checks and cleared again in the last branch, so a click with
        // no orange in the jar leaves the state unchanged. With the orange in and the lid on,
        // blending starts and blenderOn stays set, and removing the lid then starts the
        // distraction. With the orange in and the lid off, ladyDistract starts at once on refs[0].
        if (!SaveLoad.savedGames[0].blenderOn)
        {
            SaveLoad.savedGames[0].blenderOn = true;
            if (SaveLoad.savedGames[0].orangeIn && !SaveLoad.savedGames[0].lidOff)
            {
                obj.GetComponent<SwfClipController>().Play("S_OrangeBlendingLidOn");
                initializeRootSettings.playSFX("blender", 0);
            }
            else
            {
                if (SaveLoad.savedGames[0].lidOff && SaveLoad.savedGames[0].orangeIn)
                {
                    obj.GetComponent<SwfClipController>().Play("O_OrangeBlendingLidOff");
                    initializeRootSettings.playSFX("blender", 0);
                    seqDest = "L_OrangeBlendingLidOff";
                    StartCoroutine(ladyDistract(obj.GetComponent<reference>().refs[0]));
                }
                else
                {
                    SaveLoad.savedGames[0].blenderOn = false;
                }
            }
        }
    }

    // lady house scene
    public void lid(GameObject obj)
    {
        // While the lady lives, a click acts once per lid removal: lidOff is set first, and then
        // the jar's state picks the animation. Removing the lid while the orange blends starts
        // ladyDistract on refs[1]. oranges clears lidOff again when it puts the orange in.
        if (!SaveLoad.savedGames[0].ladyDead)
        {
            if (!SaveLoad.savedGames[0].lidOff)
            {
                SaveLoad.savedGames[0].lidOff = true;
                if (!SaveLoad.savedGames[0].orangeIn)
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_EmptyLidOff");
                }
                else
                {
                    if (SaveLoad.savedGames[0].orangeIn && !SaveLoad.savedGames[0].blenderOn)
                    {
                        disableAll(string.Empty, true);
                        obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_OrangeLidOff");
                    }
                    else
                    {
                        if (SaveLoad.savedGames[0].blenderOn && SaveLoad.savedGames[0].orangeIn)
                        {
                            disableAll(string.Empty, true);
                            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("N_OrangeBlendingLidOff");
                            StartCoroutine(ladyDistract(obj.GetComponent<reference>().refs[1]));
                        }
                    }
                }
            }
        }
    }

    // lady house scene
    public void oranges(GameObject obj)
    {
        // With the lid on, the orange bounces off, is not added, sets seqDest to L_EmptyLidOn, and
        // this can repeat. With the lid off, orangeIn is set and lidOff cleared, leaving the
        // orange in a closed jar ready for blender.
        if (!SaveLoad.savedGames[0].ladyDead && !SaveLoad.savedGames[0].orangeIn)
        {
            if (!SaveLoad.savedGames[0].lidOff)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("O_EmptyLidOnOrange");
                initializeRootSettings.playSFX("Cloinks", .3f); // set to 5 in 18 fps = 0.2777
                seqDest = "L_EmptyLidOn";
            }
            else
            {
                SaveLoad.savedGames[0].orangeIn = true;
                disableAll(string.Empty, true);
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_EmptyLidOffOrange");
                SaveLoad.savedGames[0].lidOff = false;
            }
        }
    }

    // lady house scene
    public IEnumerator ladyDistract(GameObject obj)
    {
        disableAll(string.Empty, true);
        SaveLoad.savedGames[0].ladyClean = true;
        obj.GetComponent<SwfClipController>().Play("N_NoticeMess");
        yield return new WaitForSeconds(6);
        SaveLoad.savedGames[0].ladyClean = false;
        SaveLoad.savedGames[0].orangeIn = false;
        SaveLoad.savedGames[0].lidOff = false;
        SaveLoad.savedGames[0].blenderOn = false;
        // reset so we wont hit override on lidoff button again
        SaveLoad.savedGames[0].beenInEvent = true;
        obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("L_EmptyLidOn");
        // If the sink has spilled: with the drawer open and the knife set, the lady dies and
        // ladyDead unlocks thermostat and visitor; with the drawer open but no knife, the drawer
        // slip plays; with the drawer shut, a plain slip plays. If not: the drawer with the knife
        // plays the knife ending and clears knifeSet; the drawer alone plays O_Drawer; otherwise
        // she returns to the dishes.
        if (SaveLoad.savedGames[0].sinkOver)
        {
            if (SaveLoad.savedGames[0].drawerOpen)
            {
                if (SaveLoad.savedGames[0].knifeSet)
                {
                    obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Blank");    // make a trasparent overlay
                    disableAll(string.Empty, true);
                    obj.GetComponent<SwfClipController>().Play("S_SlipDrawerKnife");
                    initializeRootSettings.playSFX("Flop", .4f);   //sound play at four is .4
                    initializeRootSettings.playSFX("squish-v1", .5f);   // main ball poop is .714
                    initializeRootSettings.playSFX("thwack", 1.55f);  //set to 29 is 1.33 + time.deltaTime
                    SaveLoad.savedGames[0].ladyDead = true;
                }
                else
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<SwfClipController>().Play("O_SlipDrawer");
                    initializeRootSettings.playSFX("Flop", .4f);   //sound play at four is .4
                    initializeRootSettings.playSFX("thwack", .5f);  // 11 fps = 0.611
                    seqDest = "O_CloseDrawer";
                    initializeRootSettings.playSFX("doorslam", 2.2f);  //23 in 18fps = 1.2777+1
                }
            }
            else
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("O_Slip");
                initializeRootSettings.playSFX("Flop", .55f);   // 6 fps = .3333+time.deltaTIme
                initializeRootSettings.playSFX("thwack", 2.95f);  //62 fps = 2.9444+time.deltaTIme
                seqDest = "L_IdleWash";
            }
        }
        else
        {
            disableAll(string.Empty, true);
            if (SaveLoad.savedGames[0].drawerOpen)
            {
                if (SaveLoad.savedGames[0].knifeSet)
                {
                    obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Blank");    // make a trasparent overlay
                    disableAll(string.Empty, true);
                    obj.GetComponent<SwfClipController>().Play("O_DrawerKnife");
                    seqDest = "O_CloseDrawer";
                    initializeRootSettings.playSFX("doorslam", .9f);  // 16 is 0.88 + time.deltaTime
                    // no need to align slam with full close here and animationEvent itter called, this li bring sit right in
                    SaveLoad.savedGames[0].knifeSet = false;
                }
                else
                {
                    obj.GetComponent<SwfClipController>().Play("O_Drawer");
                    seqDest = "O_CloseDrawer";
                    initializeRootSettings.playSFX("doorslam", .9f);  // 16 is 0.88
                }
            }
            else
            {
                obj.GetComponent<SwfClipController>().Play("O_BackToDishes");
                seqDest = "L_IdleWash";
            }
        }
        yield return null;
    }

    // lady house scene
    public void bgVent(GameObject obj)
    {
        // Runs once. ventFallen is the gate for both birdcage and fishtank.
        if (!SaveLoad.savedGames[0].ventFallen)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Fall");
            initializeRootSettings.playSFX("doorfall", 0);
            SaveLoad.savedGames[0].ventFallen = true;
        }
    }

    // lady house scene
    public void birdcage(GameObject obj)
    {
        // Runs once and sets cageOpen. visitortank needs both this flag and fishEaten from
        // fishtank.
        if (SaveLoad.savedGames[0].ventFallen && !SaveLoad.savedGames[0].cageOpen)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Fly");
            initializeRootSettings.playSFX("flapping", 0);
            initializeRootSettings.playSFX("dooropen", 0);  //6 is 0.3333
            SaveLoad.savedGames[0].cageOpen = true;
        }
    }

    // lady house scene
    public void fishtank(GameObject obj)
    {
        // Runs once after the vent falls and sets fishEaten. The sounds are queued at increasing
        // delays over about 2.5 seconds.
        if (SaveLoad.savedGames[0].ventFallen && !SaveLoad.savedGames[0].fishEaten)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Splash");
            initializeRootSettings.playSFX("cartoon008", 0);   // 1 in 18fps = 0.055
            initializeRootSettings.playSFX("bartgulpb", .2f);  //10 is 0.555
            initializeRootSettings.playSFX("splash2", .3f);                        // 17 is 0.9444 + time.deltaTime
            initializeRootSettings.playSFX("Ballon", .66f);  //sometime between 12-18
            initializeRootSettings.playSFX("scubadiver bubble", 1.55f);  //set to 16   25/18=1.3888 + time.deltaTime
            initializeRootSettings.playSFX("THUD1", 1.55f);  //set to 35 = 1.94444 + time.deltaTime
            initializeRootSettings.playSFX("SPLAT1", 1.7f);   // 43 is 2.38888 + time.deltaTime
            initializeRootSettings.playSFX("splash", 2.55f);                 // set to 51 = 2.8333 + time.deltaTime
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Empty");
            SaveLoad.savedGames[0].fishEaten = true;
        }
    }

    // lady house scene
    public void visitortank(GameObject obj)
    {
        // Needs both cageOpen and fishEaten and runs once. It sets onFloor, which hideclothes and
        // lashbird wait on.
        if (SaveLoad.savedGames[0].cageOpen && SaveLoad.savedGames[0].fishEaten && !SaveLoad.savedGames[0].onFloor)
        {
            disableAll(string.Empty, true);
            // reference1 visitor to jump down 
            obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("N_JumpDown");
            initializeRootSettings.playSFX("cartoon008", 0);   // 8 is 0.44 * time deltaTIme
            // reference2 is the moving blood overlay
            obj.GetComponent<reference>().refs[2].GetComponent<SwfClipController>().Play("S_CanTip");
            initializeRootSettings.playSFX("Cloinks", .8f);
            // reference0 is the static blood overlay
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_IdleBlood");
            SaveLoad.savedGames[0].onFloor = true;
        }
    }

    // lady house scene
    public void hideclothes(GameObject obj)
    {
        // There are three stages. Before onFloor, a move plays and can repeat. The first click on
        // the floor dives in and sets inClothes, which enables eatbird and shuts off lashbird.
        // Once birdEaten is set, the fly-up sets isFlying for bed1.
        if (SaveLoad.savedGames[0].onFloor)
        {
            if (!SaveLoad.savedGames[0].inClothes)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("S_Dive");
                initializeRootSettings.playSFX("cartoon008", 0.2f);
                SaveLoad.savedGames[0].inClothes = true;
            }
            else
            {
                if (SaveLoad.savedGames[0].birdEaten && !SaveLoad.savedGames[0].isFlying)
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<SwfClipController>().Play("N_FlyUp");
                    initializeRootSettings.playSFX("flapping", 0.3f);
                    // force skipping underlay because when we toggle back, the SwfClip will not be reset,
                    // so it will transition to N_FlyUp sequence too quickly to underlay
                    // so hit the underlay now, force it to lower -3 since underlay in below 0, then toggle it back
                    obj.GetComponent<SwfClip>().sortingOrder = -3;
                    SaveLoad.savedGames[0].isFlying = true;
                }
            }
        }
        else
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Move");
            initializeRootSettings.playSFX("flapping", 0);
        }
    }

    // lady house scene
    public void lashbird(GameObject obj)
    {
        // Can repeat while the visitor is on the floor and not yet in the clothes, since no flag
        // is set.
        if (SaveLoad.savedGames[0].onFloor && !SaveLoad.savedGames[0].inClothes)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Lash");
            initializeRootSettings.playSFX("WHIP", 0);
            obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_Move");
        }
    }

    // lady house scene
    public void eatbird(GameObject obj)
    {
        // Runs once after the dive and sets birdEaten, the gate for the fly-up in hideclothes.
        if (SaveLoad.savedGames[0].inClothes && !SaveLoad.savedGames[0].birdEaten)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("N_Attack");
            initializeRootSettings.playSFX("WHIP", .3f);    // 6 is .333
            initializeRootSettings.playSFX("bartgulpb", .55f);   // 10 is .5555
            initializeRootSettings.playSFX("beer", 1.75f);   // bird produce a squeak sound at 32 .7777 + time deltat time
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_BirdGone");
            SaveLoad.savedGames[0].birdEaten = true;
        }
    }

    // lady house scene
    public void bed1(GameObject obj)
    {
        // Needs isFlying. The first click plays the mouth attack and sets killedBed1. The second
        // sets offBed, which bed2 needs. Later clicks do nothing.
        if (SaveLoad.savedGames[0].isFlying)
        {
            if (!SaveLoad.savedGames[0].killedBed1)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<SwfClipController>().Play("S_Mouth");
                initializeRootSettings.playSFX("flapping", 0);
                initializeRootSettings.playSFX("Ballon", 1.7f);   // 31 is 1.75
                initializeRootSettings.playSFX("bartgulpb", 2.2f);    // set to 40 =2.222 + time.deltaTime
                initializeRootSettings.playSFX("SPLAT3", 2.5f);                  // set to 45 = 2.5 + time.deltaTime
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("L_ClothesFeathers");
                // set killedBed1 so we can skip to offBed for endgame. Now visitor off bed eventually.
                SaveLoad.savedGames[0].killedBed1 = true;
            }
            else
            {
                if (!SaveLoad.savedGames[0].offBed)
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<SwfClipController>().Play("S_JumpDown");
                    initializeRootSettings.playSFX("cartoon008", 0);
                    SaveLoad.savedGames[0].offBed = true;
                }
            }
        }
    }

    // lady house scene
    public void bed2(GameObject obj)
    {
        // Runs once after offBed is set and sets killedBed2.
        if (SaveLoad.savedGames[0].offBed && !SaveLoad.savedGames[0].killedBed2)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Claw");
            initializeRootSettings.playSFX("SQUISH-v2wav", 0);    // 1 is  102/360 = 0.283 green. read wav for more exact location
            initializeRootSettings.playSFX("aaah!", .3f);   // 2 is 0.311 green, kind of late maybe,but thats what gets visitor started i think
            SaveLoad.savedGames[0].killedBed2 = true;
        }
    }

    // lady house scene
    public void bgdoor(GameObject obj)
    {
        // Runs once. doorClosed is set as the banging starts, and from then on every isDoorClosed
        // check in the bathroom handlers passes.
        if (!SaveLoad.savedGames[0].doorClosed)
        {
            // stays here, after it ends switch to Normal_4
            obj.GetComponent<SwfClipController>().Play("L_Banging");
            StartCoroutine(slamDoor(obj.GetComponent<SwfClipController>()));
            SaveLoad.savedGames[0].doorClosed = true;
        }
    }

    // loops every 1.25 seconds while banging
    IEnumerator slamDoor(SwfClipController swfClip)
    {
        // Plays a slam, waits 1.25 seconds, and starts a fresh copy of itself only if the clip is
        // still on L_Banging. One chain runs at a time, and it stops within one interval of the
        // sequence changing.
        initializeRootSettings.playSFX("doorslam", 0);
        yield return new WaitForSeconds(1.25f);
        if (swfClip.clip.sequence == "L_Banging")
        {
            StartCoroutine(slamDoor(swfClip));
        }
    }

    // lady alien shooter
    public void guncabinet(GameObject obj)
    {
        // Needs sinkElectrocuted from sink, runs once, and sets gunLifted for gunshoot.
        if (SaveLoad.savedGames[0].sinkElectrocuted && !SaveLoad.savedGames[0].gunLifted)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Gun");
            initializeRootSettings.playSFX("ax1", 0);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_GunGone");
            SaveLoad.savedGames[0].gunLifted = true;
        }
    }

    // lady alien shooter lifting the stool
    public void cabinet(GameObject obj)
    {
        // Sits behind the closed-door check. It needs both toiletSpilled and tubFilled. The first
        // click opens the cabinet and sets cabinetOpened. The second pulls out the dryer and sets
        // dryerLifted, which unlocks socket and sinkfacet. Clicking before both flags are set
        // plays the break and the entry and sets humanKilled instead.
        if (isDoorClosed(obj))
        {
            if (SaveLoad.savedGames[0].toiletSpilled && SaveLoad.savedGames[0].tubFilled)
            {
                if (!SaveLoad.savedGames[0].cabinetOpened)
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_OpenCabinet");
                    initializeRootSettings.playSFX("dooropen", 0);
                    obj.GetComponent<SwfClipController>().Play("S_DryerInDrawer");
                    SaveLoad.savedGames[0].cabinetOpened = true;
                }
                else
                {
                    if (!SaveLoad.savedGames[0].dryerLifted)
                    {
                        disableAll(string.Empty, true);
                        obj.GetComponent<SwfClipController>().Play("N_PullOutDryer");
                        obj.GetComponent<reference>().refs[2].GetComponent<SwfClipController>().Play("O_Break");
                        initializeRootSettings.playSFX("THUD1", 0);
                        initializeRootSettings.playSFX("snap", 0);
                        obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Slip");
                        initializeRootSettings.playSFX("ax1", 0);
                        initializeRootSettings.playSFX("Flop", .3f);    // 5 is 0.278
                        initializeRootSettings.playSFX("splash2", .5f);   // set to 9 is 0.5  simple change
                        SaveLoad.savedGames[0].dryerLifted = true;
                    }
                }
            }
            else
            {
                disableAll(string.Empty, true);
                obj.GetComponent<reference>().refs[2].GetComponent<SwfClipController>().Play("O_Break");
                initializeRootSettings.playSFX("THUD1", 0);
                initializeRootSettings.playSFX("snap", 0);
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Enter");
                initializeRootSettings.playSFX("ax1", 0);
                SaveLoad.savedGames[0].humanKilled = true;
            }
        }
    }

    // lady alien shooter
    public void sinkfacet(GameObject obj)
    {
        // Runs once after the dryer is lifted and sets sinkFilled. It leaves colliders enabled.
        if (SaveLoad.savedGames[0].dryerLifted && !SaveLoad.savedGames[0].sinkFilled)
        {
            obj.GetComponent<SwfClipController>().Play("S_FillSink");
            initializeRootSettings.playSFX("watf", 0);
            SaveLoad.savedGames[0].sinkFilled = true;
        }
    }

    // lady alien shooter
    public void toilet(GameObject obj)
    {
        // Needs tpLifted from toiletpaper and runs once.
        if (SaveLoad.savedGames[0].tpLifted && !SaveLoad.savedGames[0].toiletFilled)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_DunkTP");
            initializeRootSettings.playSFX("splash", 0); // set to 10 is 0.5556
            SaveLoad.savedGames[0].toiletFilled = true;
        }
    }

    // lady alien shooter
    public void tubfacet(GameObject obj)
    {
        // Sits behind the door check, runs once, and sets tubFilled, one of cabinet's two
        // requirements.
        if (isDoorClosed(obj) && !SaveLoad.savedGames[0].tubFilled)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<SwfClipController>().Play("S_Fill");
            initializeRootSettings.playSFX("watf", 0);
            SaveLoad.savedGames[0].tubFilled = true;
        }
    }

    // lady alien shooter
    public void toiletpaper(GameObject obj)
    {
        // Sits behind the door check, runs once, and sets tpLifted, the gate for toilet.
        if (isDoorClosed(obj) && !SaveLoad.savedGames[0].tpLifted)
        {
            disableAll(string.Empty, true);
            //it is just hungry
            obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_LiftTP");
            SaveLoad.savedGames[0].tpLifted = true;
        }
    }

    // lady alien shooter
    public void flush(GameObject obj)
    {
        // The flush sound plays on every click while the door is closed. Only the first click
        // plays the overflow and sets toiletSpilled.
        if (isDoorClosed(obj))
        {
            initializeRootSettings.playSFX("flushtoilet", 0);
            if (!SaveLoad.savedGames[0].toiletSpilled)
            {
                disableAll(string.Empty, true);
                obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_Overflow");
                SaveLoad.savedGames[0].toiletSpilled = true;
            }
        }
    }

    // lady alien shooter
    public void sink(GameObject obj)
    {
        // Needs sinkFilled and pluggedIn and runs once. Setting sinkElectrocuted locks out tub and
        // unlocks guncabinet. Colliders stay enabled.
        if (SaveLoad.savedGames[0].sinkFilled && SaveLoad.savedGames[0].pluggedIn && !SaveLoad.savedGames[0].sinkElectrocuted)
        {
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_DryerInSink");
            initializeRootSettings.playSFX("splash", .2f);   // set 5 17/18 is 0.9444  simple    
            initializeRootSettings.playSFX("zap", .5f);     // set 9 33/18 is 1.83333 simple
            SaveLoad.savedGames[0].sinkElectrocuted = true;
        }
    }

    // lady alien shooter
    public void socket(GameObject obj)
    {
        // Runs once after the dryer is lifted. pluggedIn gates both sink and tub.
        if (SaveLoad.savedGames[0].dryerLifted && !SaveLoad.savedGames[0].pluggedIn)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_DryerPluggedIn");
            SaveLoad.savedGames[0].pluggedIn = true;
        }
    }

    // lady alien shooter
    public void tub(GameObject obj)
    {
        // The alternative to sink. It needs the dryer plugged in and neither the sink nor the tub
        // electrocuted yet. It sets alienElectrocuted, the flag that ContinueButton compares with
        // alienKilled and humanKilled.
        if (SaveLoad.savedGames[0].pluggedIn && !SaveLoad.savedGames[0].sinkElectrocuted && !SaveLoad.savedGames[0].tubElectrocuted)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_DryerInTub");
            initializeRootSettings.playSFX("splash", .3f);   
            SaveLoad.savedGames[0].tubElectrocuted = true;
            SaveLoad.savedGames[0].alienElectrocuted = true;
        }
    }

    // lady alien shooter
    public void gunshoot(GameObject obj)
    {
        // With the gun lifted, successive clicks step through gunShoot1, gunShoot2, gunShoot3 and
        // gunHit1, each click setting the next flag. After gunHit1, further clicks do nothing here
        // and gunhit takes over.
        if (SaveLoad.savedGames[0].gunLifted)
        {
            if (!SaveLoad.savedGames[0].gunShoot1)
            {
                disableAll(string.Empty, true);
                // if we swtich this to the refs thats underneath the human overlay, it will be obstructed
                // best way around is to simply hit the gun animator to transition, then it will ban across the human overlay with no pause
                obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_ShootGun");
                initializeRootSettings.playSFX("tir6", 0);
                obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_Shoot1");
                initializeRootSettings.playSFX("chomp3", 0);
                // this will be the first sequence event before the oher 25 more (2, then 3 after the first shot (O_Shoot1) ends)
                SaveLoad.savedGames[0].gunShoot1 = true;
            }
            else
            {
                if (!SaveLoad.savedGames[0].gunShoot2)
                {
                    disableAll(string.Empty, true);
                    obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_ShootGun");
                    initializeRootSettings.playSFX("tir6", 0);
                    obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_Shoot2");
                    initializeRootSettings.playSFX("chomp3", 0);
                    SaveLoad.savedGames[0].gunShoot2 = true;
                }
                else
                {
                    if (!SaveLoad.savedGames[0].gunShoot3)
                    {
                        disableAll(string.Empty, true);
                        obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_ShootGun");
                        initializeRootSettings.playSFX("tir6", 0);
                        obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("N_Shoot3");
                        initializeRootSettings.playSFX("squish-v1", 0);   // set to 14 18fps = .0777
                        initializeRootSettings.playSFX("thwack", 0.5f);   // set to 14 18fps = .7        normal speed
                        SaveLoad.savedGames[0].gunShoot3 = true;
                    }
                    else
                    {
                        if (!SaveLoad.savedGames[0].gunHit1)
                        {
                            disableAll(string.Empty, true);
                            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_HitGun1");
                            obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_Hit1");
                            initializeRootSettings.playSFX("SPLAT1", 0);
                            initializeRootSettings.playSFX("squish-v1", 0);   // set to 14 18fps = .0777
                            initializeRootSettings.playSFX("THUD1", .25f);  //4 fps = 0.2222 and loosen the time difference 
                            SaveLoad.savedGames[0].gunHit1 = true;
                        }
                    }
                }
            }
        }
    }

    // lady alien shooter
    public void gunhit(GameObject obj)
    {
        // Runs once after gunHit1 and sets alienKilled, which ContinueButton reads.
        if (SaveLoad.savedGames[0].gunHit1 && !SaveLoad.savedGames[0].gunHit2)
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_HitGun2");
            obj.GetComponent<reference>().refs[1].GetComponent<SwfClipController>().Play("S_Hit2");
            initializeRootSettings.playSFX("SPLAT1", 0);
            initializeRootSettings.playSFX("SQUISH-v2", 0);  //set to 14 = 18fps=.7777
            initializeRootSettings.playSFX("THUD1", .1f);  //set to 14 = 18fps=.6  1 fps = .0555
            SaveLoad.savedGames[0].gunHit2 = true;
            SaveLoad.savedGames[0].alienKilled = true;
        }
    }

    /// <summary>
    /// A check with side effects. If bgdoor has not closed the door, the caller's refs[0] plays
    /// S_Enter, every collider is disabled and humanKilled is set before false is returned. An
    /// object passed in while the door is open must have a reference component with refs[0].
    /// </summary>
    public bool isDoorClosed(GameObject obj)
    {
        bool closed = false;
        if (SaveLoad.savedGames[0].doorClosed)
        {
            closed = true;
        }
        else
        {
            disableAll(string.Empty, true);
            obj.GetComponent<reference>().refs[0].GetComponent<SwfClipController>().Play("S_Enter");
            initializeRootSettings.playSFX("ax1", 0);
            SaveLoad.savedGames[0].humanKilled = true;
        }
        return closed;
    }
}
