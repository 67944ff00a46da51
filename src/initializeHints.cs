/*
 * Shows a hint marker over the hotspot the player should use next and keeps that marker in step
 * with save progress. Pressing H, or loading a save whose hintActive flag is set, runs three steps
 * in order. updateHintProgress turns the scene name and saved puzzle flags into a progress code,
 * updateHintNames turns that code into scene/hotspot pairs in the shared hintSequences list, and
 * activateHintAnimations moves animator objects onto the matching hotspots and starts them. While
 * a hint is active, each frame compares currentHintProgress with previousHintProgress: a rise
 * stops the stars and clears the flag, and a drop restarts them on the new target. The state is
 * static, so the static methods read whatever Start last stored in currentScene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class initializeHints : MonoBehaviour
{
	/// <summary>
	/// Static so the static progress methods can read it; it is set only in Start, so
	/// updateHintProgress depends on Start having run in the current scene.
	/// </summary>
	public static Scene currentScene;
	/// <summary>
	/// Pool of marker objects, each needing an Animator with a PlayStars bool.
	/// activateHintAnimations uses them in order, one per matching hotspot, so the pool needs at
	/// least as many entries as hotspots that can match at once (three for progress 213).
	/// </summary>
	public List<GameObject> hintAnimations = new List<GameObject>();
	/// <summary>
	/// Candidate hotspots in this scene, matched against hint entries by their transform name
	/// rather than by reference.
	/// </summary>
	public List<GameObject> hintHotspots = new List<GameObject>();

	public static int hintTotal = 0;
	/// <summary>
	/// Set in Start from the save and consumed by the next Update, which recomputes the hint and
	/// shows it.
	/// </summary>
	public static bool hintInitialize = false;
	/// <summary>
	/// Set by the H key and consumed in the same frame to replay the markers without recomputing
	/// them.
	/// </summary>
	public static bool hintAnimate = false;
	public static bool hintUnlock = false;
	public static int previousHintProgress = -1;//For determining whether we need to update hints
	/// <summary>
	/// Stays -1 when the scene or state matches no case in updateHintProgress, which leaves
	/// hintSequences empty.
	/// </summary>
	public static int currentHintProgress = -1;
	/// <summary>
	/// Each inner list holds exactly two strings built by insertTempHint: index 0 is the scene name
	/// and index 1 is the hotspot name.
	/// </summary>
	public static List<List<string>> hintSequences = new List<List<string>>();
	// Use this for initialization
	void Start()
	{
		currentScene = SceneManager.GetActiveScene();
		Debug.Log("Active scene is '" + currentScene.name + "'.");

		// Restores a hint that was showing when the game was saved; the work is deferred to Update
		// through hintInitialize.
		if(SaveLoad.savedGames[0].hintActive)
		{
			hintInitialize = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.H))
		{
			// Order matters: the progress code must be fresh before updateHintNames maps it to
			// hotspots, and the markers start later this frame through hintAnimate.
			updateHintProgress();
			updateHintNames(currentHintProgress);
			hintAnimate = true;
			SaveLoad.savedGames[0].hintActive = true;
			// Records the code just shown so the hintActive check below does not see a change in
			// this same frame.
			previousHintProgress = currentHintProgress;
			Debug.Log("Hint Requested");
		}
		else if(Input.GetKeyDown(KeyCode.Y))
		{
			controllerMenu.purchaseHintAmount();
		}
		else if(Input.GetKeyDown(KeyCode.U))
		{
			controllerMenu.purchaseHintUnlock();
		}
		else if(Input.GetKeyDown(KeyCode.I))
		{
			Debug.Log(SaveLoad.savedPersist.hintTotal);
		}
		else if(Input.GetKeyDown(KeyCode.O))
		{
			controllerMenu.purchaseHintUnlock();
		}

		// At most one of these branches runs per frame: hintInitialize does the full recompute and
		// display, while hintAnimate only replays markers for the current hintSequences.
		if(hintInitialize)
		{
			updateHintProgress();
			updateHintNames(currentHintProgress);
			activateHintAnimations();
			previousHintProgress = currentHintProgress;
			hintInitialize = false;
		}
		else if(hintAnimate)
		{
			activateHintAnimations();
			hintAnimate = false;
		}

		// While a hint is shown, the displayed code is compared with currentHintProgress, which
		// moves only when updateHintProgress runs again.
		if (SaveLoad.savedGames [0].hintActive) {
			// Progress moved past the hinted step, so the hint counts as used: the list is rebuilt
			// for the new code, hintActive is cleared and the stars stop, which also saves.
			if (currentHintProgress > previousHintProgress) {
				Debug.Log ("C hints" + currentHintProgress);
				Debug.Log ("P hints" + previousHintProgress);
				previousHintProgress = currentHintProgress;
				updateHintNames (currentHintProgress);
				SaveLoad.savedGames[0].hintActive = false;
				deactivateHintAnimations ();
			} else if (currentHintProgress < previousHintProgress) {//If hintProgress rolls back by goofing up puzzle, update hint to start from beginning
				// Unlike the advance case, hintActive stays set and the markers are stopped and
				// restarted so they move to the earlier step's hotspot.
				previousHintProgress = currentHintProgress;
				updateHintNames (currentHintProgress);
				deactivateHintAnimations ();
				activateHintAnimations ();
			}
		}
	}

	public void activateHintAnimations()
	{
		Debug.Log("In activateHintAnimations");
		// Counts matches across all entries rather than per entry, so each matched hotspot gets
		// the next unused marker.
		int hintIndex = 0;
		for(int seqIndex = 0; seqIndex < hintSequences.Count; seqIndex++)
		{
			//Check if the scene in question matches the current scene
			if(currentScene.name == hintSequences[seqIndex][0])
			{
				foreach(GameObject objHotspot in hintHotspots)
				{
					//Check if the current game object is a hotspot contained within the hintSequence
					if(hintSequences[seqIndex][1].Equals(objHotspot.transform.name))
					{
						Debug.Log("Matching Scene and Hotspot: " + hintSequences[seqIndex][1]);
						//Make it appear because it's in list
						Debug.Log(hintIndex);
						// With a BoxCollider, the collider's center offset is added to the
						// object's position; for example, a hotspot at (2, 1, 0) with center (0,
						// 0.5, 0) gets its marker at (2, 1.5, 0).
						if (objHotspot.GetComponent<BoxCollider> () != null) {//Fix positioning in cases such as S2 UpBranch
							Debug.Log ("objHotspot.GetComponent<BoxCollider> ().center" + objHotspot.GetComponent<BoxCollider> ().center);
							hintAnimations [hintIndex].transform.position = objHotspot.transform.position + objHotspot.GetComponent<BoxCollider> ().center;
						}
						else
							hintAnimations [hintIndex].transform.position = objHotspot.transform.position;

						// Markers are started only through the PlayStars animator bool, which
						// deactivateHintAnimations clears again.
						hintAnimations[hintIndex].GetComponent<Animator>().SetBool("PlayStars", true);
						hintIndex++;
					}
				}
			}
			else
			{
				Debug.Log("Incorrect Scene: " + hintSequences[seqIndex][0]);
			}
		}
	}

	public void deactivateHintAnimations()
	{
		Debug.Log("deactivate ");
		// Stops every marker in the pool, however many were started.
		for(int hintIndex = 0; hintIndex < hintAnimations.Count; hintIndex++)
		{
			hintAnimations[hintIndex].GetComponent<Animator>().SetBool("PlayStars", false);
		}
		SaveLoad.savedPersist.Save();//To ensure current hint usage persists
	}
	/// <summary>
	/// Appends one scene/hotspot pair without checking for duplicates; updateHintNames clears the
	/// list before adding.
	/// </summary>
	public static void insertTempHint(string SceneName, string HotspotName)
	{
		List<string> hintStep = new List<string>();
		hintStep.Add(SceneName);
		hintStep.Add(HotspotName);

		hintSequences.Add(hintStep);
	}
	/// <summary>
	/// Maps the active scene and saved puzzle flags to a progress code, then saves the persistent
	/// data. Codes fall in bands per scene: S1 1-9, S2 101-107, S3 201-213, S4 301-310, S5 401-415
	/// plus 500, and S2-Pipes 501-503.
	/// </summary>
	public static void updateHintProgress()
	{
		// Stays -1 for any other scene, for an unrecognised pipe sequence, and in S5 after
		// humanKilled or when neither third-phase condition holds.
		int hintProgress = -1;
		if(currentScene.name == "S1")
		{
			// Flags are tested from the latest step back to the earliest, so the first set flag
			// wins; for example, with branchBroke and onBranch set and nothing later, the code is
			// 3.
			if(SaveLoad.savedGames[0].visitorRod)//Opening the cabinet
			{
				hintProgress = 9;
			}
			else if(SaveLoad.savedGames[0].fishRod)//Put rod on log
			{
				hintProgress = 8;
			}
			else if(SaveLoad.savedGames[0].rodOn)//Received Rod 
			{
				hintProgress = 7;
			}
			else if(SaveLoad.savedGames[0].stumpBroke)//Stump is broken
			{
				hintProgress = 6;
			}
			else if(SaveLoad.savedGames[0].goneBird)//Bird is knocked into branch
			{
				hintProgress = 5;
			}
			else if(SaveLoad.savedGames[0].eaten)//Frog Eaten
			{
				hintProgress = 4;
			}
			else if(SaveLoad.savedGames[0].onBranch)//Frog on a branch
			{
				hintProgress = 3;
			}
			else if(SaveLoad.savedGames[0].branchBroke)//First branch broken
			{
				hintProgress = 2;
			}
			else  //Start of game
			{
				hintProgress = 1;
			}
		}
		else if(currentScene.name == "S2")
		{
			if(SaveLoad.savedGames[0].catKill)//intro to basement from pipes
			{
				hintProgress = 107;
			}
			else if(SaveLoad.savedGames[0].pipesDone)//In basement, intro to pipes
			{
				hintProgress = 106;
			}
			else if(SaveLoad.savedGames[0].triedHole)//on top of branch (stay up here)
			{
				hintProgress = 105;
			}
			else if(SaveLoad.savedGames[0].secondKnob)//Past barf
			{
				hintProgress = 104;
			}
			else if(SaveLoad.savedGames[0].appleEaten)//Pic of barf on screen, inspect apple on floor
			{
				hintProgress = 103;
			}
			else if(SaveLoad.savedGames[0].firstKnob)//Gross barf, weird humanoid
			{
				hintProgress = 102;
			}
			else //Where are we, who are we? look at door
			{
				hintProgress = 101;
			}
		}
		else if(currentScene.name == "S2-Pipes")
		{
			// The pipe puzzle is read from the sequence currently on the puzzle object's SwfClip
			// rather than from save flags, so the scene needs an object named puzzle.
			string sequence = GameObject.Find("puzzle").GetComponent<FTRuntime.SwfClip>().sequence;
			if(sequence == "L_P2")//Furthest right pipe needs to be turned on
			{
				hintProgress = 503;
			}
			else if(sequence == "L_P1")//Second pipe needs to be turned on
			{
				hintProgress = 502;
			}
			else if(sequence == "L_P4" || sequence == "L_P3")//3rd/4th pipe need to be turned on
			{
				hintProgress = 501;
			}

		}
		else if(currentScene.name == "S3")
		{
			// thermo must be at least 4 as well as visitorFridge being set; with visitorFridge set
			// and thermo at 3, the next test gives 211.
			if(SaveLoad.savedGames[0].thermo >= 4 && SaveLoad.savedGames[0].visitorFridge)//in the sink, after destroying the ceiling blender & turning sink knows
			{
				hintProgress = 212;
			}
			else if(SaveLoad.savedGames[0].visitorFridge)
			{
				hintProgress = 211;
			}
			else if(SaveLoad.savedGames[0].visitorCounter)
			{
				hintProgress = 210;
			}
			else if(SaveLoad.savedGames[0].ladyDead)
			{
				hintProgress = 209;
			}
			else if(SaveLoad.savedGames[0].beenInEvent)
			{
				// 213 is tested before the knife and drawer steps, so once beenInEvent is set
				// those flags no longer choose the code; 213 shows three hotspots at once.
				hintProgress = 213;
			}
			else if(SaveLoad.savedGames[0].knifeSet && SaveLoad.savedGames[0].sinkOver)
			{
				hintProgress = 208;
			}
			else if(SaveLoad.savedGames[0].drawerOpen && SaveLoad.savedGames[0].sinkOver)
			{
				hintProgress = 207;
			}
			else if(SaveLoad.savedGames[0].sinkOver)//bgSink, sink knobs
			{
				hintProgress = 206;
			}
			else if(SaveLoad.savedGames[0].ladyClean)//drawer, knife
			{
				hintProgress = 205;
			}
			else if(SaveLoad.savedGames[0].blenderOn)//lady of the house is spillin' blood
			{
				hintProgress = 204;
			}
			else if(SaveLoad.savedGames[0].orangeIn)//lid, blender
			{
				hintProgress = 203;
			}
			else if(SaveLoad.savedGames[0].lidOff)//oranges
			{
				hintProgress = 202;
			}
			else //if not lidOff
			{
				hintProgress = 201;//lid
			}
		}
		else if(currentScene.name == "S4")
		{
			if(SaveLoad.savedGames[0].offBed)
			{
				hintProgress = 310;
			}
			else if(SaveLoad.savedGames[0].killedBed1)
			{
				hintProgress = 309;
			}
			else if(SaveLoad.savedGames[0].isFlying)
			{
				hintProgress = 308;
			}
			else if(SaveLoad.savedGames[0].birdEaten)
			{
				hintProgress = 307;
			}
			else if(SaveLoad.savedGames[0].inClothes)
			{
				hintProgress = 306;
			}
			else if(SaveLoad.savedGames[0].onFloor)
			{
				hintProgress = 305;
			}
			else if(SaveLoad.savedGames[0].cageOpen && SaveLoad.savedGames[0].fishEaten)
			{
				hintProgress = 304;
			}
			else if(SaveLoad.savedGames[0].fishEaten)
			{
				hintProgress = 303;
			}
			else if(SaveLoad.savedGames[0].ventFallen)
			{
				hintProgress = 302;
			}
			else
			{
				hintProgress = 301;
			}
		}
		else if(currentScene.name == "S5")
		{
			// S5 is split into three phases by alienKilled, alienElectrocuted and humanKilled; the
			// second phase repeats most of the first phase's step checks.
			if(!SaveLoad.savedGames[0].alienKilled)
			{
				if(SaveLoad.savedGames[0].gunHit1)
				{
					hintProgress = 415;
				}
				else if(SaveLoad.savedGames[0].gunLifted)
				{
					hintProgress = 414;
				}
				else if(SaveLoad.savedGames[0].sinkElectrocuted)
				{
					hintProgress = 413;
				}
				else if(SaveLoad.savedGames[0].sinkFilled)
				{
					hintProgress = 412;
				}
				else if(SaveLoad.savedGames[0].pluggedIn)
				{
					hintProgress = 411;
				}
				else if(SaveLoad.savedGames[0].dryerLifted)
				{
					hintProgress = 409;
				}
				else if(SaveLoad.savedGames[0].dryerLifted)
				{
					hintProgress = 409;
				}
				else if(SaveLoad.savedGames[0].cabinetOpened)
				{
					hintProgress = 408;
				}
				else if(SaveLoad.savedGames[0].toiletSpilled && SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 407;
				}
				else if(SaveLoad.savedGames[0].toiletFilled && SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 406;
				}		
				else if(SaveLoad.savedGames[0].tpLifted && SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 405;
				}
				else if(SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 404;
				}
				else if(SaveLoad.savedGames[0].doorClosed)
				{
					hintProgress = 403;
				}
				else
				{
					hintProgress = 402;//bgdoor
				}
			}
			else if(!SaveLoad.savedGames[0].alienElectrocuted)
			{

				// Code 500 shows a warning object instead of a hotspot hint.
				if(SaveLoad.savedGames[0].sinkElectrocuted && !SaveLoad.savedGames[0].gunHit2)
				{
					hintProgress = 500;
				}
				else if(SaveLoad.savedGames[0].pluggedIn)
				{
					hintProgress = 410;
				}
				else if(SaveLoad.savedGames[0].dryerLifted)
				{
					hintProgress = 409;
				}
				else if(SaveLoad.savedGames[0].cabinetOpened)
				{
					hintProgress = 408;
				}
				else if(SaveLoad.savedGames[0].toiletSpilled && SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 407;
				}
				else if(SaveLoad.savedGames[0].toiletFilled && SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 406;
				}		
				else if(SaveLoad.savedGames[0].tpLifted && SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 405;
				}
				else if(SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 404;
				}
				else if(SaveLoad.savedGames[0].doorClosed)
				{
					hintProgress = 403;
				}
				else
				{
					hintProgress = 402;//bgdoor
				}
			}
			else if(!SaveLoad.savedGames[0].humanKilled)
			{
				// In the third phase, code 401 points to the cabinet until both toiletSpilled and
				// tubFilled are set; after that, 500 applies only while neither tubElectrocuted
				// nor gunHit2 is set.
				if(!SaveLoad.savedGames[0].toiletSpilled || !SaveLoad.savedGames[0].tubFilled)
				{
					hintProgress = 401;
				}
				else if(!SaveLoad.savedGames[0].tubElectrocuted && !SaveLoad.savedGames[0].gunHit2)
				{
					hintProgress = 500;
				}
			}
		}

		currentHintProgress = hintProgress;
		// Saves on every call, including each H press.
		SaveLoad.savedPersist.Save();
	}

	public static void updateHintNames(int hintProgress)
	{
		// Clearing first makes the list depend only on hintProgress; a code with no case, such as
		// -1, leaves it empty so no marker starts.
		hintSequences.Clear();

		// Several codes map to the same hotspot; for example, 1 and 2 both point to branch.
		if(hintProgress == 1)
		{
			initializeHints.insertTempHint("S1", "branch");
		}
		else if(hintProgress == 2)
		{
			initializeHints.insertTempHint("S1", "branch");
		}
		else if(hintProgress == 3)
		{
			initializeHints.insertTempHint("S1", "frog");
		}
		else if(hintProgress == 4)
		{
			initializeHints.insertTempHint("S1", "plants");
		}
		else if(hintProgress == 5)
		{
			initializeHints.insertTempHint("S1", "bird");
		}
		else if(hintProgress == 6)
		{
			initializeHints.insertTempHint("S1", "rod");
		}
		else if(hintProgress == 7)
		{
			initializeHints.insertTempHint("S1", "meteor");
		}
		else if(hintProgress == 8)
		{
			initializeHints.insertTempHint("S1", "frog");
		}
		else if(hintProgress == 9)
		{
			initializeHints.insertTempHint("S1", "rodLog");
		}


		else if(hintProgress == 101)
		{
			initializeHints.insertTempHint("S2", "door");
		}
		else if(hintProgress == 102)
		{
			initializeHints.insertTempHint("S2", "visitorbarf");
		}
		else if(hintProgress == 103)
		{
			initializeHints.insertTempHint("S2", "door");
		}
		else if(hintProgress == 104)
		{
			initializeHints.insertTempHint("S2", "cat");
		}
		else if(hintProgress == 105)
		{
			initializeHints.insertTempHint("S2", "upBranch");
		}
		else if(hintProgress == 106)
		{
			initializeHints.insertTempHint("S2", "cat");
		}
		else if(hintProgress == 107)
		{
			initializeHints.insertTempHint("S2", "door");
		}


		else if(hintProgress == 501)
		{
			initializeHints.insertTempHint("S2-Pipes", "Puzzle nob2");
		}
		else if(hintProgress == 502)
		{
			initializeHints.insertTempHint("S2-Pipes", "Puzzle nob3");
		}
		else if(hintProgress == 503)
		{
			initializeHints.insertTempHint("S2-Pipes", "Puzzle nob4");
		}
		else if(hintProgress == 201)
		{
			initializeHints.insertTempHint("S3", "lid");
		}
		else if(hintProgress == 202)
		{
			initializeHints.insertTempHint("S3", "oranges");
		}
		else if(hintProgress == 203)
		{
			initializeHints.insertTempHint("S3", "blender");
		}
		else if(hintProgress == 204)
		{
			initializeHints.insertTempHint("S3", "lid");
		}
		else if(hintProgress == 205)
		{//Turn on sink
			initializeHints.insertTempHint("S3", "bgSink");
		}
		else if(hintProgress == 206)//if sinkOver
		{//open drawer
			initializeHints.insertTempHint("S3", "drawer");
		}
		else if(hintProgress == 207)//if sinkOver
		{//get knife
			initializeHints.insertTempHint("S3", "knife");
		}
		else if(hintProgress == 208)
		{//Hint to summon event, give knife to lady
			initializeHints.insertTempHint("S3", "visitor");
		}
		else if(hintProgress == 209)
		{
			initializeHints.insertTempHint("S3", "visitor");
		}
		else if(hintProgress == 210)
		{
			initializeHints.insertTempHint("S3", "light");
		}
		else if(hintProgress == 211)
		{
			initializeHints.insertTempHint("S3", "thermostat");
		}
		else if(hintProgress == 212)
		{
			initializeHints.insertTempHint("S3", "vent");
		}
		else if(hintProgress == 213)
		{
			// The only code that adds more than one entry, so hintAnimations needs three markers
			// here.
			initializeHints.insertTempHint("S3", "bgSink");
			initializeHints.insertTempHint("S3", "drawer");
			initializeHints.insertTempHint("S3", "knife");
		}
		else if(hintProgress == 301)//Vent
		{
			initializeHints.insertTempHint("S4", "bgVent");
		}
		else if(hintProgress == 302)//Wake aquarium dude
		{
			initializeHints.insertTempHint("S4", "fishtank");
		}
		else if(hintProgress == 303)
		{
			initializeHints.insertTempHint("S4", "birdcage");
		}
		else if(hintProgress == 304)
		{
			initializeHints.insertTempHint("S4", "visitortank");
		}
		else if(hintProgress == 305)
		{
			initializeHints.insertTempHint("S4", "hideclothes");
		}
		else if(hintProgress == 306)
		{
			initializeHints.insertTempHint("S4", "eatbird");
		}
		else if(hintProgress == 307)
		{
			initializeHints.insertTempHint("S4", "hideclothes");
		}
		else if(hintProgress == 308)
		{
			initializeHints.insertTempHint("S4", "bed1");
		}
		else if(hintProgress == 309)
		{
			initializeHints.insertTempHint("S4", "bed1");
		}
		else if(hintProgress == 310)
		{
			initializeHints.insertTempHint("S4", "bed2");
		}
		else if(hintProgress == 500)
		{
			//Warning is automatically issued when hint hotspot is clicked becase it also includes the alien event
			initializeRootSettings.Find("altendingwarning").SetActive(true);
		}
		else if(hintProgress == 401)
		{
			initializeHints.insertTempHint("S5", "cabinet");
		}
		else if(hintProgress == 402)
		{
			initializeHints.insertTempHint("S5", "bgdoor");
		}
		else if(hintProgress == 403)
		{
			initializeHints.insertTempHint("S5", "tubfacet");
		}
		else if(hintProgress == 404)
		{
			initializeHints.insertTempHint("S5", "toiletpaper");
		}
		else if(hintProgress == 405)
		{
			initializeHints.insertTempHint("S5", "toilet");
		}
		else if(hintProgress == 406)
		{
			initializeHints.insertTempHint("S5", "flush");
		}
		else if(hintProgress == 407)
		{
			initializeHints.insertTempHint("S5", "cabinet");
		}
		else if(hintProgress == 408)
		{
			initializeHints.insertTempHint("S5", "cabinet");
		}
		else if(hintProgress == 409)
		{
			initializeHints.insertTempHint("S5", "socket");
		}
		else if(hintProgress == 410)
		{
			initializeHints.insertTempHint("S5", "tub");
		}
		else if(hintProgress == 411)
		{
			initializeHints.insertTempHint("S5", "sinkfacet");
		}
		else if(hintProgress == 412)
		{
			initializeHints.insertTempHint("S5", "sink");
		}
		else if(hintProgress == 413)
		{
			initializeHints.insertTempHint("S5", "guncabinet");
		}
		else if(hintProgress == 414)
		{
			initializeHints.insertTempHint("S5", "gunshoot");
		}
		else if(hintProgress == 415)
		{
			initializeHints.insertTempHint("S5", "gunhit");
		}
	}
}
