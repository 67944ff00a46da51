/*
 * SaveLoad holds a static list of saveState and one savePersistant, writes them as XML to two
 * files under Application.persistentDataPath, and reads them back. savePersistant copies static
 * settings from other classes in and out. Its Save gathers them and writes both files, and its
 * Load pushes them back after a read. saveState holds per-run progress flags. resetScene clears
 * most of them but keeps the destination, film panel and food chain values and a few flags.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.Serialization;




public static class SaveLoad
{
    public static List<saveState> savedGames = new List<saveState>();
    public static savePersistant savedPersist = new savePersistant();

    //Load saved data and start a fresh player progress object
    public static void StartNewGame()
    {
        // Load runs first so persistent settings are restored. The loaded games are then
        // discarded, leaving exactly one fresh saveState in slot 0.
        Load();
        saveState newGame = new saveState();
        savedGames.Clear();
        savedGames.Add(newGame);
    }

    //Save player progress
    public static void Save()
    {
        XmlSerializer gamesSerializer = new XmlSerializer(typeof(List<saveState>));
        // File.Create overwrites the file, and every Save rewrites both files.
        FileStream file = File.Create(Application.persistentDataPath + "/savedGames.gd");
        // XmlSerializer writes public fields and public read/write properties, so the
        // selectedFilmPanels array field is included as well.
        gamesSerializer.Serialize(file, SaveLoad.savedGames);
        file.Close();

        //save persistant
        XmlSerializer persistSerializer = new XmlSerializer(typeof(savePersistant));
        file = File.Create(Application.persistentDataPath + "/savedPersist.gd");
        persistSerializer.Serialize(file, SaveLoad.savedPersist);
        file.Close();
    }

    public static void Load()
    {
        // If the file is missing, the in-memory list is left unchanged.
        if (File.Exists(Application.persistentDataPath + "/savedGames.gd"))
        {
            XmlSerializer gamesSerializer = new XmlSerializer(typeof(List<saveState>));
            FileStream file = File.Open(Application.persistentDataPath + "/savedGames.gd", FileMode.Open);
            try
            {
                // Only InvalidOperationException, which XmlSerializer raises for unreadable XML,
                // is caught. When it is raised, savedGames keeps its previous contents and the
                // file is still closed.
                savedGames = (List<saveState>)gamesSerializer.Deserialize(file);
            }
            catch (System.InvalidOperationException)
            {
                Debug.LogWarning("savedGames could not be read");
            }
            finally
            {
                file.Close();
            }
            Debug.Log("savedGames count is " + savedGames.Count);
        }
        if (File.Exists(Application.persistentDataPath + "/savedPersist.gd"))
        {
            XmlSerializer persistSerializer = new XmlSerializer(typeof(savePersistant));
            FileStream file = File.Open(Application.persistentDataPath + "/savedPersist.gd", FileMode.Open);
            try
            {
                savedPersist = (savePersistant)persistSerializer.Deserialize(file);
            }
            catch (System.InvalidOperationException)
            {
                Debug.LogWarning("savedPersist could not be read");
            }
            finally
            {
                file.Close();
            }
            // Runs even when deserialization failed, and then pushes whatever savedPersist
            // currently holds into the other classes.
            savedPersist.Load();
        }
    }
}
////////////////////////////////
///One persistant save object
//////////////////////////////
[System.Serializable]
public class savePersistant
{


    /// <summary>
    /// The properties are public get/set, so XmlSerializer writes each of them.
    /// </summary>
    public bool adRemovalPurchased {get; set;}
    public bool unlockedDC {get; set;}
    public bool hintUnlocked {get; set;}
    public int hintTotal {get; set;}
    public int currentHintProgress {get; set;}
    public int previousHintProgress {get; set;}
    public bool musicMute {get; set;}


    /// <summary>
    /// XmlSerializer requires a public parameterless constructor to rebuild this type.
    /// </summary>
    public savePersistant()
    {

    }
    /// <summary>
    /// Gathers the static values from other classes into this object, then SaveLoad.Save writes
    /// both files, including the current savedGames.
    /// </summary>
    public void Save()
    {
        unlockedDC = controllerDirectorsCut.unlockedDC;
        adRemovalPurchased = initializeTransition.adRemovalPaid;
        hintUnlocked = initializeHints.hintUnlock;
        hintTotal = initializeHints.hintTotal;
        currentHintProgress = SaveLoad.savedPersist.currentHintProgress;
        previousHintProgress = SaveLoad.savedPersist.previousHintProgress;
        SaveLoad.Save();
    }

    /// <summary>
    /// The reverse of Save. Each value is copied back into the matching static field or into
    /// SaveLoad.savedPersist.
    /// </summary>
    public void Load()
    {
        controllerDirectorsCut.unlockedDC = unlockedDC;
        initializeTransition.adRemovalPaid = adRemovalPurchased;
        initializeHints.hintUnlock = hintUnlocked;
        initializeHints.hintTotal = hintTotal;
        SaveLoad.savedPersist.currentHintProgress = currentHintProgress;
        SaveLoad.savedPersist.previousHintProgress = previousHintProgress;
    }
}
//This is all the actual stuff we save
[System.Serializable]
public class saveState
{
    public int destinationPlayerIndex {get; set;}
    /// <summary>
    /// Set by Utilities.sceneSwitchFade on slot 0 just before it saves.
    /// </summary>
    public int destinationSceneIndex {get; set;}
    public int selectedFilmPanel_1_int {get; set;}
    public int selectedFilmPanel_2_int {get; set;}
    public int currentFoodChainLevel {get; set;}
    
    /// <summary>
    /// A public field rather than a property; XmlSerializer writes it all the same.
    /// </summary>
    public string[] selectedFilmPanels;

    public bool branchBroke {get; set;}
    public bool onBranch {get; set;}
    public bool eaten {get; set;}
    public bool goneBird {get; set;}
    public bool stumpBroke {get; set;}

    public bool rodOn {get; set;}
    public bool fishRod {get; set;}
    public bool visitorRod {get; set;}

    public bool firstKnob {get; set;}
    public bool appleEaten {get; set;}
    public bool secondKnob {get; set;}

    public bool triedHole {get; set;}
    public bool pipesDone {get; set;}

    public bool catKill {get; set;}
    public bool beenInEvent {get; set;}

    public bool lidOff {get; set;}
    public bool orangeIn {get; set;}
    public bool blenderOn {get; set;}
    public bool ladyClean {get; set;}
    public bool drawerOpen {get; set;}
    public bool knifeSet {get; set;}
    public bool sinkOver {get; set;}
    public bool ladyDead {get; set;}

    public bool visitorCounter {get; set;}
    public bool visitorFridge {get; set;}

    public bool ventFallen {get; set;}
    public bool fishEaten {get; set;}
    public bool cageOpen {get; set;}
    public bool onFloor {get; set;}
    public bool inClothes {get; set;}
    public bool birdEaten {get; set;}
    public bool isFlying {get; set;}

    public bool killedBed1 {get; set;}
    public bool offBed {get; set;}
    public bool killedBed2 {get; set;}

    public bool humanKilled {get; set;}
    public bool doorClosed {get; set;}

    public bool tpLifted {get; set;}
    public bool toiletFilled {get; set;}
    public bool toiletSpilled {get; set;}
    public bool tubFilled {get; set;}
    public bool cabinetOpened {get; set;}
    public bool dryerLifted {get; set;}
    public bool pluggedIn {get; set;}
    public bool sinkFilled {get; set;}
    public bool tubElectrocuted {get; set;}
    public bool alienElectrocuted {get; set;}
    public bool sinkElectrocuted {get; set;}

    public bool gunLifted {get; set;}
    public bool gunShoot1 {get; set;}
    public bool gunShoot2 {get; set;}
    public bool gunShoot3 {get; set;}
    public bool gunHit1 {get; set;}
    public bool gunHit2 {get; set;}
    public bool alienKilled {get; set;}

    /// <summary>
    /// bends and thermo are the only integer progress counters. Both start at 1 here and in
    /// resetScene.
    /// </summary>
    public int bends {get; set;}
    public int thermo {get; set;}
    public bool check {get; set;}
    public bool hintActive {get; set;}

    /// <summary>
    /// Defaults for a fresh run. The exceptions to zero and false are currentFoodChainLevel 2,
    /// bends 1, thermo 1 and two "_Alpha" panels.
    /// </summary>
    public saveState()
    {
        //default values
        destinationPlayerIndex = 0;
        destinationSceneIndex = 0;
        selectedFilmPanel_1_int = 0;
        selectedFilmPanel_2_int = 0;
        // Two "_Alpha" entries, one per film panel slot. An array, so loading replaces them.
        selectedFilmPanels = new string[] { "_Alpha", "_Alpha" };
        // The only default above 1.
        currentFoodChainLevel = 2;
        hintActive = false;
        check = false;

        branchBroke = false;
        onBranch = false;
        eaten = false;
        goneBird = false;
        stumpBroke = false;

        rodOn = false;
        fishRod = false;
        visitorRod = false;

        bends = 1;

        firstKnob = false;
        appleEaten = false;
        secondKnob = false;

        triedHole = false;
        pipesDone = false;

        catKill = false;
        beenInEvent = false;

        lidOff = false;
        orangeIn = false;
        blenderOn = false;
        ladyClean = false;
        drawerOpen = false;
        knifeSet = false;
        sinkOver = false;
        ladyDead = false;

        visitorCounter = false;
        visitorFridge = false;

        thermo = 1;
        ventFallen = false;
        fishEaten = false;
        cageOpen = false;
        onFloor = false;
        inClothes = false;
        birdEaten = false;
        isFlying = false;

        killedBed1 = false;
        offBed = false;
        killedBed2 = false;

        humanKilled = false;
        doorClosed = false;

        tpLifted = false;
        toiletFilled = false;
        toiletSpilled = false;
        tubFilled = false;
        cabinetOpened = false;
        dryerLifted = false;
        pluggedIn = false;
        sinkFilled = false;
        tubElectrocuted = false;
        alienElectrocuted = false;
        sinkElectrocuted = false;

        gunLifted = false;
        gunShoot1 = false;
        gunShoot2 = false;
        gunShoot3 = false;
        gunHit1 = false;
        gunHit2 = false;
        alienKilled = false;
    }

    /// <summary>
    /// Restores most flags to their constructor defaults. It keeps the destination indices, film
    /// panel selections, currentFoodChainLevel, pipesDone, beenInEvent, humanKilled,
    /// alienElectrocuted and alienKilled.
    /// </summary>
    public void resetScene()
    {
        hintActive = false;
        check = false;

        branchBroke = false;
        onBranch = false;
        eaten = false;
        goneBird = false;
        stumpBroke = false;

        rodOn = false;
        fishRod = false;
        visitorRod = false;

        bends = 1;

        firstKnob = false;
        appleEaten = false;
        secondKnob = false;

        triedHole = false;

        catKill = false;

        lidOff = false;
        orangeIn = false;
        blenderOn = false;
        ladyClean = false;
        drawerOpen = false;
        knifeSet = false;
        sinkOver = false;
        ladyDead = false;

        visitorCounter = false;
        visitorFridge = false;

        thermo = 1;
        ventFallen = false;
        fishEaten = false;
        cageOpen = false;
        onFloor = false;
        inClothes = false;
        birdEaten = false;
        isFlying = false;

        killedBed1 = false;
        offBed = false;
        killedBed2 = false;

        doorClosed = false;

        tpLifted = false;
        toiletFilled = false;
        toiletSpilled = false;
        tubFilled = false;
        cabinetOpened = false;
        dryerLifted = false;
        pluggedIn = false;
        sinkFilled = false;
        tubElectrocuted = false;
        sinkElectrocuted = false;

        gunLifted = false;
        gunShoot1 = false;
        gunShoot2 = false;
        gunShoot3 = false;
        gunHit1 = false;
        gunHit2 = false;
    }

}
