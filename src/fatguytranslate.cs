/*
 * Moves a transform forward at a speed chosen by the selected bike. Start picks the level and the
 * speeds. Update copies the start and crash flags from that level's controller and moves at normal
 * or crashed speed while the mode is "Idle". FixedUpdate creeps forward after death until game
 * over.
 */
using UnityEngine;

public class fatguytranslate : MonoBehaviour {

	public Transform childplayer;
	bool playerCrashed;
	bool playerDeath;

	public Transform itself;
	int levelID;
	bool start;
	public Transform player;
	int showTutorial;
	float normalSpeed;
	float crashedSpeed;

	void Start () {


		showTutorial = PlayerPrefs.GetInt ("show");

		// If neither scene name matches, levelID keeps its default of 0, so the endless mode
		// controller is read.
		if (Application.loadedLevelName.Equals ("endlessMode")) {
			levelID = 0;

		} else if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			levelID = 1;
		}

		// For any bike count outside 1 to 10, both speeds stay 0 and the Update branches do not
		// move anything.
		if(bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 1){
			normalSpeed = 1.2f;
			crashedSpeed = 1.0f;

		}else if(bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7){
			normalSpeed = 1.4f;
			crashedSpeed = 1.2f;
		}else if(bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8){
			normalSpeed = 1.6f;
			crashedSpeed = 1.4f;
		}else if(bikeSelection.bikeCount == 9){
			normalSpeed = 1.8f;
			crashedSpeed = 1.6f;
		}else if(bikeSelection.bikeCount == 10){
			normalSpeed = 2.0f;
			crashedSpeed = 1.8f;
		}

	}

	// Update is called once per frame
	void Update () {
	
		if (levelID == 0) {
			start = endlessmodeControl.startGame;
			playerCrashed = player.GetComponent<endlessmodeControl> ().crash;
			playerDeath = endlessmodeControl.isdead;

		} else if (levelID == 1) {
			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl> ().crash;
			playerDeath = endlessTallguyControl.isdead;

		} 

		if (!childplayer.GetComponent<controls> ().crashed && start && endlessmodeGraphics.gameMode == "Idle" && !playerCrashed) {

			// When show is 0, the speed is a fixed 1.2 whatever the bike, and it applies only
			// while the demo is in "play".
			if (showTutorial == 1) {
				itself.Translate (Vector3.forward * normalSpeed);

			} else if (showTutorial == 0 && tutorialScript.demoMode == "play") {
				itself.Translate (Vector3.forward * 1.2f);

			}
		}

		if (start && childplayer.GetComponent<controls> ().crashed && !childplayer.GetComponent<controls>().bikeCrashed && endlessmodeGraphics.gameMode == "Idle") {
			// A crashed rider with an intact bike still advances at the lower speed, for example
			// 1.6 instead of 1.8 for bike 9.
			itself.Translate (Vector3.forward * crashedSpeed);

		}

	}

	void FixedUpdate(){

		// This runs per physics step, so the 0.5 steps follow the fixed timestep rather than the
		// frame rate.
		if (start && playerDeath && endlessmodeGraphics.gameMode != "GameOver") {
			itself.Translate (Vector3.forward *0.5f);
		}

	}
}
