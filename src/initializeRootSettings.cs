/*
 * Sets up each scene as it loads and turns SWF clip animation events into follow-up animations,
 * sound effects and scene changes. Awake subscribes the stop and sequence-change handlers on every
 * sceneParts object with a SwfClipController, publishes the parts and this instance statically,
 * and seeds the shared SFX pool. Start then configures the KickStarter camera perspective and
 * player, runs initializeSceneParts and selects the saved film panel. The first Update after Start
 * applies a one-time camera and player correction; later frames only save when the save's check
 * flag is set. Sequence-name prefixes (L_, S_, N_, O_) decide each clip's loop mode and what plays
 * after it stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FTRuntime;
using AC;
using UnityEngine.SceneManagement;

/// <summary>
/// Awake overwrites the static Instance, staticParts and SFX pool, so the most recently awakened
/// instance is the one the static helpers use.
/// </summary>
public class initializeRootSettings : MonoBehaviour {
	/// <summary>
	/// Set in Awake; the static sound helpers start their coroutines on it, so they need an
	/// awakened instance.
	/// </summary>
	public static initializeRootSettings Instance { get; set; }
	public bool isScene3D;
	/// <summary>
	/// Indexed by newPlayerIndex; switchPlayer copies position, rotation and scale from the chosen
	/// marker.
	/// </summary>
	public AC.Marker[] newPlayerStarts;
	public int newPlayerIndex;

	public GameObject FPSM;
	public GameObject cutsceneStateMachine;
	public GameObject SFX;

	public int count = 0;
	
	/// <summary>
	/// Objects whose clips get the event handlers and the only objects the static Find can return,
	/// through staticParts.
	/// </summary>
	public List<GameObject> sceneParts;
	/// <summary>
	/// Refers to the same list as sceneParts of the latest Awake, so static code can look parts up
	/// without an instance.
	/// </summary>
	public static List<GameObject> staticParts;
	/// <summary>
	/// Entry 0 is this scene's SFX object and later entries are clones of it. Being static, the
	/// list outlives the scene; it is cleared and reseeded only when a scene sets SFX.
	/// </summary>
	static List<GameObject> SFXs = new List<GameObject>();

	float time = 0f;

	/// <summary>
	/// Starts true, Start sets it false while it runs and true again at its end, so Update's
	/// correction block runs on the first frame after Start and then clears it.
	/// </summary>
	bool initSceneFPHack = true;
	/// <summary>
	/// Assigned in initializeSceneParts in every scene branch except S2; clipStopedHandler's
	/// fade-out case calls sceneSwitchFade on it.
	/// </summary>
	Utilities utils;

	void Awake () {
		foreach (GameObject g in sceneParts) {
			// if any part has a clip controller, subscribe the stop and sequence change handlers
            if (g.GetComponent<SwfClipController>() != null) {
            	// The SwfClip on the same object is assumed to be present, since its
            	// sequence-change event is subscribed without a check.
            	g.GetComponent<SwfClipController> ().OnStopPlayingEvent += clipStopedHandler;
				g.GetComponent<SwfClip> ().OnChangeSequenceEvent += clipPlayHandler;
            }
		}
		staticParts = sceneParts;
		Instance = this;
		// Only a scene with SFX set resets the pool; otherwise entries left by an earlier scene
		// stay in it.
		if (SFX != null) {
			SFXs.Clear ();
			SFXs.Add (SFX);
		}
	}

	void Start () {
		initSceneFPHack = false;
		// Player and input setup happens only when a KickStarter is present; scene parts and film
		// panels are initialized either way.
		if (KickStarter.kickStarter != null) {
			KickStarter.settingsManager.inputMethod = InputMethod.TouchScreen;
			// Saved game slot 0 supplies the marker index used here and again in Update's 3D
			// correction.
			newPlayerIndex = SaveLoad.savedGames[0].destinationPlayerIndex;
			if (isScene3D) {
				KickStarter.settingsManager.cameraPerspective = CameraPerspective.ThreeD;
				// Player 0 in the settings manager's players list is used for 3D scenes and player
				// 1 for 2D scenes.
				switchPlayer (0, newPlayerIndex);
			} else {
				KickStarter.settingsManager.cameraPerspective = CameraPerspective.TwoD;
				switchPlayer (1, newPlayerIndex);
			}
			KickStarter.settingsManager.movementMethod = MovementMethod.PointAndClick;
		}
		initializeSceneParts ();
		Debug.Log ("filmpanal name " + SaveLoad.savedGames [0].selectedFilmPanels [0]);
		//Hack to remove closeup panels from inventory
		if (SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0022" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0021" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0020" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0017" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0015" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0011" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0010" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0009" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0008" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0007" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0005" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0002" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0001" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0001" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0004" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0005" || 
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0006"
			) {
			FPSM.GetComponent<filmPanelStateMachine> ().setNumberOfPanels (0);
		}
		//end Hack
		if(SaveLoad.savedGames [0].selectedFilmPanels [0] != "_Alpha"){
			FPSM.GetComponent<filmPanelStateMachine> ().selectPanel (SaveLoad.savedGames [0].selectedFilmPanels [0], true);
		}
		// Re-arms the flag so the next Update performs the one-time camera and player correction.
		initSceneFPHack = true;
	}

	/// <summary>
	/// Hides tagged objects, starts every clip on its first sequence, sets the ad trigger, applies
	/// the music mute and runs a per-scene fade-in or setup. Start calls it, and it is public so it
	/// can be run again.
	/// </summary>
	public void initializeSceneParts(){
		// get the name of the current scene
		Scene currentScene = SceneManager.GetActiveScene();
		Debug.Log("Active scene is '" + currentScene.name + "'.");
		// FindGameObjectsWithTag only returns active objects, so tagged objects that are already
		// inactive are untouched.
		GameObject[] disabledParts = GameObject.FindGameObjectsWithTag ("disabled");
		foreach (GameObject sceneObj in disabledParts) {
			sceneObj.SetActive (false);
		}
		foreach (GameObject g in sceneParts) {
			if (g.GetComponent<SwfClipController>() != null) {
				// The handler is called directly so the loop mode and side effects for the current
				// sequence are applied before Play starts sequence 0.
				clipPlayHandler (g.GetComponent<SwfClip>());
				g.GetComponent<SwfClipController> ().Play (g.GetComponent<SwfClip> ().clip.Sequences [0].Name);
			}
		}
		// Every scene except the five named sets the ad trigger; in S2 it is set only once
		// pipesDone is true.
		if (currentScene.name != "mainMenu" && currentScene.name != "Transition" && currentScene.name != "EndScene" && currentScene.name != "SceneDonations" && currentScene.name != "S2-Pipes") {
			if (currentScene.name == "S2") {
				if (SaveLoad.savedGames [0].pipesDone) {
					initializeTransition.adTrigger = true;
				}
			} else {
				initializeTransition.adTrigger = true;
			}
		}
		if (SaveLoad.savedPersist.musicMute && GameObject.Find("BackgroundSound") != null) {
			GameObject.Find("BackgroundSound").GetComponent<AudioSource> ().mute = true;
		}
		// Fade-in lengths: 2.5 s for mainMenu and EndScene, 1.5 s for S1 and S5, 0.5 s for any
		// other scene; S2 gets no fade.
		if (currentScene.name == "mainMenu" || currentScene.name == "EndScene") {
			utils = new Utilities ();
			utils.initializeFade (GameObject.Find ("Canvas"), false);
			StartCoroutine (utils.fadeIn (2.5f));
		} else if (currentScene.name == "S1") {
			utils = new Utilities ();
			utils.initializeFade (GameObject.Find ("Canvas"), false);
			StartCoroutine (utils.fadeIn (1.5f));
		} else if (currentScene.name == "S2") {
			// Once the pipes are done, S2's parts jump straight to their later states and the
			// transition object is hidden.
			if (SaveLoad.savedGames [0].pipesDone) {
				foreach (GameObject g in sceneParts) {
					if (g.name == "transition") {
						g.SetActive (false);
					} else if (g.name == "visitorbarf") {
						g.GetComponent<SwfClipController> ().Play ("S_SlideOut");
					} else if (g.name == "cat") {
						g.GetComponent<SwfClipController> ().Play ("L_Hole");
					} else if (g.name == "bgWeb") {
						g.GetComponent<SwfClipController> ().Play ("L_Flies");
					}
				}
			}
		} else if (currentScene.name == "S5") {
			utils = new Utilities ();
			utils.initializeFade (GameObject.Find ("Canvas"), false);
			StartCoroutine (utils.fadeIn (1.5f));
			// The cabinet comes from the static Find, so it must be among sceneParts.
			StartCoroutine (scene5TimeOut (Find ("cabinet")));
			playSFX("aaah!");
			playSFX ("ZOMMOAN1", 0f, false);
		} else {
			utils = new Utilities ();
			utils.initializeFade (GameObject.Find ("Canvas"), false);
			StartCoroutine (utils.fadeIn (0.5f));
		}
	}
	/// <summary>
	/// Waits 7 s, then, unless the door was closed, locks interaction, plays O_Break on the
	/// cabinet's ref 2 and S_Enter on ref 0, and marks the human killed. When S_Enter stops,
	/// clipStopedHandler's S_Enter branch continues into N_KillHuman.
	/// </summary>
	public IEnumerator scene5TimeOut(GameObject obj){
		yield return new WaitForSeconds (7f);
		if (!SaveLoad.savedGames [0].doorClosed) {
			interactFunctions.disableAll (string.Empty, true);
			obj.GetComponent<reference> ().refs [2].GetComponent<SwfClipController> ().Play ("O_Break");
			playSFX ("THUD1");
			playSFX ("snap");
			obj.GetComponent<reference> ().refs [0].GetComponent<SwfClipController> ().Play ("S_Enter");
			playSFX ("ax1");
			SaveLoad.savedGames [0].humanKilled = true;
		}
	}

	/// <summary>
	/// Both overloads hand off to playConcurrentSFXSource on Instance; nothing plays when the pool
	/// is empty or its first entry has been destroyed. A call such as playSFX("x", true) binds to
	/// the bool overload below, because a bool does not convert to float.
	/// </summary>
	public static void playSFX(string audioSourceName, float delay = 0f, bool loop = false){
		if (SFXs.Count > 0 && SFXs [0] != null) {
			Instance.StartCoroutine(playConcurrentSFXSource (delay, audioSourceName, loop));
		} else {
			Debug.Log ("ether muted or SFX is not set in the RGO component");
		}
	}

	public static void playSFX(string audioSourceName, bool loop){
		if (SFXs.Count > 0 && SFXs [0] != null) {
			Instance.StartCoroutine(playConcurrentSFXSource (0f, audioSourceName, loop));
		} else {
			Debug.Log ("ether muted or SFX is not set in the RGO component");
		}
	}

	/// <summary>
	/// Waits the delay, then gives the sound to the first pool entry whose AudioSource is neither
	/// playing nor set to loop; allPlaying doubles as a not-yet-assigned flag, so only one entry is
	/// used. If every entry is busy, SFXs[0] is cloned and appended: with two entries both playing,
	/// a third call adds a clone at index 2. While music is muted the source is still switched and
	/// marked to loop but not played, so unmuteBGSFX can start it later.
	/// </summary>
	public static IEnumerator playConcurrentSFXSource(float delay, string audioSourceName, bool loop){
		yield return new WaitForSeconds (delay);
		bool allPlaying = true;
		int i = 0;
		foreach(GameObject g in SFXs){
			// A looping source counts as busy even when it is silent, so looping entries are not
			// reused until stopConcurrentBGSFX clears their loop flag.
			if (!g.GetComponent<AudioSource> ().isPlaying && !g.GetComponent<AudioSource> ().loop && allPlaying) {
				g.GetComponent<controllerAudio> ().switchSFXSource (audioSourceName);
				if (!SaveLoad.savedPersist.musicMute) {
					Debug.Log ("sfx number " + i + " playing " + audioSourceName);
					g.GetComponent<controllerAudio> ().playSFXSource (audioSourceName);
				}
				if (loop) {
					g.GetComponent<AudioSource> ().loop = true;
				}
				allPlaying = false;
			}
			i++;
		}
		if (allPlaying) {
			Debug.Log ("all SFXs playing, creating new object to play " + audioSourceName);
			SFXs.Add (Instantiate (SFXs [0]));
			SFXs [SFXs.Count-1].GetComponent<controllerAudio> ().switchSFXSource (audioSourceName);
			if (!SaveLoad.savedPersist.musicMute) {
				SFXs [SFXs.Count-1].GetComponent<controllerAudio> ().playSFXSource (audioSourceName);
			}
			if (loop) {
				SFXs [SFXs.Count-1].GetComponent<AudioSource> ().loop = true;
			}
		}
		yield return "Playing SFX Source";
	}

	public static void stopBGSFX(string audioSourceName, float delay = 0f){
		Instance.StartCoroutine(stopConcurrentBGSFX (delay, audioSourceName));
	}
	/// <summary>
	/// Waits the delay, then stops every pool entry whose current clip name equals audioSourceName
	/// and clears its loop flag, which makes it free again for playConcurrentSFXSource.
	/// </summary>
	public static IEnumerator stopConcurrentBGSFX(float delay, string audioSourceName){
		yield return new WaitForSeconds (delay);
		foreach (GameObject g in SFXs) {
			if (g.GetComponent <AudioSource> ().clip.name == audioSourceName) {
				g.GetComponent<controllerAudio> ().stopSFXSource ();
				g.GetComponent<AudioSource> ().loop = false;
			}
		}
	}

	/// <summary>
	/// Restarts each looping entry by its clip name, which covers loops that were assigned while
	/// muted and never played.
	/// </summary>
	public static void unmuteBGSFX(){
		foreach (GameObject g in SFXs) {
			if (g.GetComponent <AudioSource> ().loop && !SaveLoad.savedPersist.musicMute) {
				g.GetComponent<controllerAudio> ().playSFXSource (g.GetComponent <AudioSource> ().clip.name);
			}
		}
	}

	/// <summary>
	/// Runs when a non-repeating clip finishes. Interaction is re-enabled first and most branches
	/// disable it again while a follow-up clip plays. Tests are substring checks where the first
	/// match wins, so a name like S_ElectroExplodeHuman is handled in the S_/L_ group and never
	/// reaches the N_ group's ExplodeHuman or Electro tests.
	/// </summary>
	void clipStopedHandler (SwfClipController sender){
		interactFunctions.enableAll ();
		string objSeq = sender.gameObject.GetComponent<SwfClip>().sequence;
		reference callerRef = sender.gameObject.GetComponent<reference>();
		Debug.Log ("clip Stopped for object " + sender.gameObject.name + " Seq " + objSeq);
		// In this group the finished clip is not advanced or sent back to idle; only the listed
		// follow-ups run.
		if (objSeq.Contains ("S_") || objSeq.Contains ("L_")) {
			if (objSeq.Contains ("FlingVis")) {
				// switchScene stores the number as the destination index and always loads build
				// index 1.
				switchScene (6);
			} else if (objSeq.Contains ("Transition")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "N_Arrive");
				playSFX ("ax1");
				playSFX ("squish-v1", 0.25f);
			} else if (objSeq.Contains ("L_WaitingVisitorApple")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "S_NoticeVisitor");
			} else if (objSeq.Contains ("S_OpenDoor")) {
				switchScene (8);
			} else if (objSeq.Contains ("S_EatApple")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (1, "N_SpiderAttack");
				playSFX ("s_flies", 0f, true);
				playSFX ("cartoon053", 2.45f);
			} else if (objSeq.Contains ("S_Hole")) {
				switchScene (7);
			} else if (objSeq.Equals ("S_Vent")) {
				switchScene (9);
			} else if (objSeq.Contains ("S_Claw")) {
				switchScene (10);
			} else if (objSeq.Contains ("S_Dive")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "N_Eat");
				playSFX ("flapping");
			} else if (objSeq.Equals ("S_Gun")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (1, "S_Gunfight");
			} else if (objSeq.Contains ("S_Enter")) {
				interactFunctions.disableAll (string.Empty, true);
				sender.Play ("N_KillHuman");
				playSFX ("WHIP", 0.2f);
				playSFX ("breakarm", 0.7f);
				playSFX ("breakarm", 1f);
				playSFX ("breakarm", 1.3f);
				playSFX ("glassbreak2", 1.69f);
				playSFX ("ax1", 1.68f);
			} else if (objSeq.Contains ("S_DryerInSink")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (1, "S_BreakDoor");
				playSFX ("doorfall");
			} else if (objSeq.Contains ("S_DryerInTub")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "N_Electro");
				playSFX ("zap");
				playSFX ("WHIP", 2.75f);
			} else if (objSeq.Contains ("S_BreakWindow") || objSeq.Contains ("S_ElectroExplodeHuman") || objSeq.Contains ("S_Hit2")) {
				// Fades out through utils.sceneSwitchFade with arguments 2 and 1.5 s instead of an
				// immediate switchScene.
				StartCoroutine (utils.sceneSwitchFade (2, 1.5f));
			}
		} else if (objSeq.Contains ("N_")) {
			if (objSeq.Contains ("SpiderAttack")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "N_Distracted");
				playSFX ("cartoon008", 0.75f);
			} else if (objSeq.Contains ("Arrive")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "S_NoticeVisitor");
			} else if (objSeq.Contains ("VisitorKnock")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "O_PounceVisitor");
				playSFX ("ax1");
			} else if (objSeq.Contains ("VisitorBranch")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "S_Huh");
			} else if (objSeq.Contains ("SlideIn")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "N_PounceMiss");
				playSFX ("ax1");
			} else if (objSeq.Contains ("KillHuman")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "S_Explode");
				playSFX ("SPLAT1");
			} else if (objSeq.Contains ("ExplodeHuman")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (1, "S_WindowBroken");
			} else if (objSeq.Contains ("Electro")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "S_Explode");
				playSFX ("SPLAT1");
			} else if (objSeq.Contains ("Shoot3")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (2, "S_FlipGun");
			} else if (sender.gameObject.name == "transition" && objSeq.Contains ("N_Animate")) {
				interactFunctions.disableAll (string.Empty, true);
				callerRef.playRefClip (0, "N_Animate");
				playSFX ("badbang", 0.3f);
				playSFX ("jetpass2", 0.625f);
				playSFX ("watr", 1.7f);
			} else if (sender.gameObject.name == "intro_meteor" && objSeq.Contains ("N_Animate")) {
				// Needs at least ten refs with Animators on the caller, indices 0 to 9.
				callerRef.refs [0].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [1].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [2].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [3].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [4].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [5].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [6].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [7].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [8].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.refs [9].GetComponent<Animator> ().SetTrigger ("slideLeft");
				callerRef.playRefClip (9, "N_Animate");
				playSFX ("splash2", 0.2f);
			} else if (sender.gameObject.name == "intro_meteor" && objSeq.Contains ("N_BeginTransition")) {
				// clipPlayHandler picks up this destination when a floating idle sequence starts,
				// and then plays N_Init.
				interactFunctions.seqDest = "N_Init";
				callerRef.playRefClip (5, "O_Resurface");
			}
			sender.Play (nextSequence (sender.gameObject.GetComponent<SwfClip>()));
			
		} else if (objSeq.Contains ("P2P5")) {
			SaveLoad.savedGames[0].pipesDone = true;
			switchScene (6);
		} else {
			if (objSeq.Contains ("O_VisitorSwat")) {
				callerRef.playRefClip (0, "L_WaitingVisitorApple");
			} else if (objSeq.Contains ("O_TurnOffThermo")){
				callerRef.playRefClip (2, "L_Idle");
			}
			// Every other sequence, such as the O_ ones, returns to the clip's idle or to
			// interactFunctions.seqDest through backToIdle.
			sender.Play (backToIdle (sender.gameObject.GetComponent<SwfClip>()));
		}
		// Runs after whichever branch matched, as an extra step for the lady's drawer sequences
		// other than S_SlipDrawerKnife.
		if (objSeq.Contains ("Drawer") && sender.gameObject.name == "lady" && !objSeq.Contains ("S_SlipDrawerKnife")) {
			callerRef.playRefClip (0, "L_IdleDown");
		}
	}
	/// <summary>
	/// Runs when a clip changes sequence and when initializeSceneParts calls it directly. Names
	/// containing L_ set the controller to Loop and all others to Once, so a stop event, and with
	/// it clipStopedHandler, can only follow a non-looping sequence.
	/// </summary>
	void clipPlayHandler(SwfClip sender){
		string objSeq = sender.sequence;
		Debug.Log ("clip played for object " + sender.gameObject.name + " Seq " + objSeq);
		if (sender.sequence.Contains ("L_")) {
			sender.gameObject.GetComponent<SwfClipController> ().loopMode = FTRuntime.SwfClipController.LoopModes.Loop;
			if (sender.sequence.Contains ("GutsVis")) {
				Find ("bugs").SetActive(true);
			}
			if (sender.sequence.Contains ("IdleWash")) {
				// sinkOver is consumed here: the sink cleans once and the flag is reset.
				if (SaveLoad.savedGames [0].sinkOver) {
					Find ("bgSink").GetComponent<SwfClipController> ().Play ("O_Clean");
					SaveLoad.savedGames [0].sinkOver = false;
				}
				//this is a hack to stop the drawer opening if the bell rings on the drawer OPEN command.
				if (interactFunctions.seqDest == "O_CloseDrawer") {
					interactFunctions.disableAll (string.Empty, true);
					sender.gameObject.GetComponent<SwfClipController> ().Play ("O_CloseDrawer");
				}
				//end hack
			}
			if (sender.sequence.Contains ("Clean")) {
				SaveLoad.savedGames [0].ladyClean = true;
			}
			// Only fires when seqDest was set to N_Init, which it then clears, so the prefabs are
			// instantiated once per request. The bulb gets the trigger inf when hintTotal is above
			// 3, the count itself for 1 to 3 (2 gives trigger "2"), and no trigger at 0.
			if (sender.sequence.Contains ("IdleFloating")) {
				if (interactFunctions.seqDest == "N_Init") {
					sender.gameObject.GetComponent<SwfClipController> ().Play ("N_Init");
					interactFunctions.seqDest = string.Empty;
					//initialize persist stuff here
					Instantiate (Resources.Load<GameObject>("Settings"));
					Instantiate (Resources.Load<GameObject>("hintMenus"));
					if (SaveLoad.savedPersist.hintTotal > 3) {
						// The lookup depends on Instantiate naming the copy hintMenus(Clone).
						GameObject.Find ("hintMenus(Clone)").transform.Find ("bulb").GetComponent<Animator> ().SetTrigger ("inf");
					} else if (SaveLoad.savedPersist.hintTotal != 0) {
						GameObject.Find ("hintMenus(Clone)").transform.Find ("bulb").GetComponent<Animator> ().SetTrigger (SaveLoad.savedPersist.hintTotal.ToString());
					}
				}
			}
		} else {
			sender.gameObject.GetComponent<SwfClipController> ().loopMode = FTRuntime.SwfClipController.LoopModes.Once;
			if (objSeq.Contains ("O_")) {
				// Starting CloseDrawer sets seqDest to L_IdleWash, the name backToIdle falls back
				// to when a clip has no idle sequence.
				if (objSeq.Contains ("CloseDrawer")) {
					interactFunctions.seqDest = "L_IdleWash";
					interactFunctions.disableAll (string.Empty, true);
					SaveLoad.savedGames [0].drawerOpen = false;
				}
			}
		}
		// Checked for every sequence, looping or not, so these sequences lock interaction as soon
		// as they start.
		if (objSeq.Contains ("N_VisitorRod5") || objSeq.Contains ("S_Mouth") || objSeq.Contains ("S_Enter") || objSeq.Contains ("O_Break") || objSeq.Contains ("N_KillHuman") || objSeq.Contains ("N_ExplodeHuman") || objSeq.Contains ("S_BreakWindow")) {
			interactFunctions.disableAll (string.Empty, true);
		}
	}
	/// <summary>
	/// Returns the name of the sequence after the current one in the clip's Sequences order: with
	/// [N_A, N_B, L_Idle] and current N_A it returns N_B. It logs an error and returns an empty
	/// string when the current name is not in the list.
	/// </summary>
	public string nextSequence (SwfClip swfClip){
		for (int i = 0; i < swfClip.clip.Sequences.Count; i++){
			if (swfClip.clip.Sequences [i].Name == swfClip.sequence)
				return swfClip.clip.Sequences [i + 1].Name;
		}
		Debug.LogError ("this should not be possible unless the current sequences name is null");
		return string.Empty;
	}
	/// <summary>
	/// Returns the first sequence whose lowercased name contains idle, such as L_IdleDown. With no
	/// such sequence it falls back to interactFunctions.seqDest, and locks interaction first if
	/// that name is not a looping L_ sequence.
	/// </summary>
	public string backToIdle (SwfClip swfClip){
		for (int i = 0; i < swfClip.clip.Sequences.Count; i++) {
			if (swfClip.clip.Sequences [i].Name.ToLower ().Contains ("idle"))
				return swfClip.clip.Sequences [i].Name;
		}
		if (!interactFunctions.seqDest.Contains ("L_")) {
			interactFunctions.disableAll (string.Empty, true);
		}
		return interactFunctions.seqDest;
	}
	/// <summary>
	/// Saves the destination index to disk before replacing the current scene with build index 1;
	/// the static SFX pool survives the load.
	/// </summary>
	public static void switchScene(int dest){
		SaveLoad.savedGames [0].destinationSceneIndex = dest;
		Debug.Log ("destinationSceneIndex is " + SaveLoad.savedGames [0].destinationSceneIndex);
		SaveLoad.Save ();
		SceneManager.LoadScene(1, LoadSceneMode.Single);
	}
	/// <summary>
	/// Linear search of the latest sceneParts by exact name that returns the first match, or logs
	/// an error and returns null.
	/// </summary>
	public static GameObject Find(string objName){
		foreach (GameObject g in staticParts) {
			if (g.name == objName) {
				return g;
			}
		}
		Debug.LogError ("object with requested name is not in sceneParts");
		return null;
	}
	/// <summary>
	/// Acts only on a non-null object while a KickStarter exists. LimitVisibility takes precedence
	/// over a plain Renderer, locking off when not visible. GetComponentsInChildren includes the
	/// object's own renderer, so affectChildren can override the LimitVisibility result.
	/// </summary>
	public void setVisibility(GameObject modifiedObject, bool visibleState, bool affectChildren = false){
		if(modifiedObject && KickStarter.kickStarter != null){
			if(modifiedObject.GetComponent<LimitVisibility>()){
				modifiedObject.GetComponent<LimitVisibility>().isLockedOff = !visibleState;
			}
			else if(modifiedObject.GetComponent<Renderer>()){
				modifiedObject.GetComponent<Renderer>().enabled = visibleState;
			}
			if(affectChildren){
				Renderer[] renderers = modifiedObject.GetComponentsInChildren<Renderer>();
				foreach (Renderer r in renderers){
					r.enabled = visibleState;
				}
			}
		}
	}
	/// <summary>
	/// Scales the camera size only below a 1.5 aspect: at 4:3 (1.33) an orthographic size of 5
	/// becomes 5.625, while the three upper tiers all keep 1.0.
	/// </summary>
	void Update(){
		if (initSceneFPHack && KickStarter.kickStarter != null) {
			float multiplier = 1.0f;
			if (KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.7f) {
				multiplier = 1.0f;
			} else if (KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.6f) {
				multiplier = 1.0f;
			} else if (KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.5f) {
				multiplier = 1.0f;
			} else {
				multiplier = 1.125f; 
			}
			KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.orthographicSize = KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.orthographicSize * multiplier;
			// HACK to fix fish eye and player position for proper 3d switch
			if (isScene3D) {
				// In 3D the default player start and its camera are replaced by the saved
				// marker's, the player is switched again, and the camera snaps with a zero-length
				// transition before the sprite child is tilted 45° and scaled by 10.
				KickStarter.sceneSettings.defaultPlayerStart = newPlayerStarts [newPlayerIndex].GetComponent<PlayerStart> ();
				KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart =newPlayerStarts [newPlayerIndex].GetComponent<PlayerStart> ().cameraOnStart;
				KickStarter.settingsManager.cameraPerspective = CameraPerspective.ThreeD;
				switchPlayer (0, newPlayerIndex);
				KickStarter.mainCamera.attachedCamera.ResetTarget ();
				KickStarter.mainCamera.SetGameCamera (newPlayerStarts [newPlayerIndex].GetComponent<PlayerStart> ().cameraOnStart, 0f, MoveMethod.Linear, null, false);
				KickStarter.player.spriteChild.transform.eulerAngles = new Vector3 (45f, 0f, 0f);
				KickStarter.player.spriteChild.transform.localScale = new Vector3 (10f, 10f, 10f);
			} else {
				KickStarter.settingsManager.cameraPerspective = CameraPerspective.TwoD;
				switchPlayer (1, newPlayerIndex);
			}
			if (SaveLoad.savedGames [0].selectedFilmPanels [0] != "_Alpha") {
				// Each panel's select_00_Black bool is set false and then true within the same
				// frame.
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels[0].GetComponent<Animator> ().SetBool ("select_00_Black", false);
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels[0].GetComponent<Animator> ().SetBool ("select_00_Black", true);
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels[1].GetComponent<Animator> ().SetBool ("select_00_Black", false);
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels[1].GetComponent<Animator> ().SetBool ("select_00_Black", true);
			}
			initSceneFPHack = false;
		}
		//persist handling
		if (SaveLoad.savedGames [0].check) {
			initializeHints.updateHintProgress ();
			SaveLoad.Save ();
			SaveLoad.savedGames [0].check = false;
		}
	}

	/// <summary>
	/// Saves the current player's data before ResetPlayer swaps to
	/// settingsManager.players[playerIndex], then gives the new player the marker's position,
	/// rotation and scale.
	/// </summary>
	public void switchPlayer (int playerIndex, int markerIndex){
		if (KickStarter.kickStarter != null) {
			KickStarter.saveSystem.SaveCurrentPlayerData ();
			Quaternion newRotation = newPlayerStarts [markerIndex].transform.rotation;
			KickStarter.ResetPlayer(KickStarter.settingsManager.players[playerIndex].playerOb, KickStarter.settingsManager.players[playerIndex].ID, true, newRotation, false, false);
			Player tmpPlayer = KickStarter.player;
			tmpPlayer.Teleport (newPlayerStarts [markerIndex].transform.position, false);
			tmpPlayer.SetRotation(newPlayerStarts [markerIndex].transform.rotation);
			tmpPlayer.transform.localScale = newPlayerStarts [markerIndex].transform.localScale;
		}
	}
	/// <summary>
	/// Must be started as a coroutine; it invokes the action once after the delay.
	/// </summary>
	public IEnumerator initRootDelay (float delay, System.Action lambda){
		yield return new WaitForSeconds (delay);
		lambda ();
	}
}
