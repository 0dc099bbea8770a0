using UnityEngine;

public class targetMove : MonoBehaviour {

	/// <summary>
	/// Pacing target that moves forward a fixed amount each frame once the race starts, pausing on
	/// crash or pause; what it does on contact depends on the loaded scene.
	/// </summary>
	public Transform player;
	public Transform itself;
	bool playerCrashed, start;
	string gameMode;
	public static bool boostSwap;
	int showTutorial;
	float normalSpeed;
	int levelID;

	void Start () {
		boostSwap = false;
		showTutorial = PlayerPrefs.GetInt ("show");

		//setting ai speeds
		if(bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 1){
			// Step added to z every frame, so the speed depends on frame rate; an unlisted
			// bikeCount leaves it at 0 and the target never moves.
			normalSpeed = 1.2f;
		}else if(bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7){
			normalSpeed = 1.4f;
		}else if(bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8){
			normalSpeed = 1.6f;
		}else if(bikeSelection.bikeCount == 9){
			normalSpeed = 1.8f;
		}else if(bikeSelection.bikeCount == 10){
			normalSpeed = 2f;
		}

		//determing which is loaded, heavybike or endless mode
		if (Application.loadedLevelName.Equals ("endlessMode")) {
			// An unlisted scene keeps levelID at 0 and is then read as endless mode.
			levelID = 0;
		}else if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			levelID = 1;
		}else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			levelID = 2;
		}else if (Application.loadedLevelName.Equals ("sceneNewEnv")) {
			levelID = 3;
		}
	}
	
	void Update () {

		//getting some player details based on the scene
		if (levelID == 0) {
			start = endlessmodeControl.startGame;
			playerCrashed = player.GetComponent<endlessmodeControl>().crash;
			gameMode = endlessmodeGraphics.gameMode;
		} else if (levelID == 1) {
			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
			gameMode = endlessmodeGraphics.gameMode;
		}else if (levelID == 3) {
			start = handleArrow.start;
			playerCrashed = player.GetComponent<PlayerControl>().crash;
			gameMode = styleGui.gameMode;
		}else if (levelID == 2) {
			start = tallguyControls.startGame;
			playerCrashed = player.GetComponent<tallguyControls>().crash;
			gameMode = graphicsStyle.gameMode;
		}

		//"it" moving forward when the race starts. stops if the player crashed or if the game is paused
		if (start && !playerCrashed && !gameMode.Equals("Pause")) {
			// Moves only when "show" is 1, or when it is 0 and the tutorial demo is in "play"; any
			// other stored value keeps it still.
			if(showTutorial == 1){
				//moving forward
				itself.position += new Vector3 (0, 0,  normalSpeed);
			}
			else if(showTutorial == 0 && tutorialScript.demoMode == "play"){
				//moving forward
				itself.position += new Vector3 (0, 0, normalSpeed);
			}
		}
	}

	//when it touches the taget trigger on the bikes of the player
	//in tutorial it changes tilting to normal bike and boost is given back to player
	void OnTriggerEnter (Collider col) {

		// Boost is taken from the player only in levelID 1 here; endless mode (0) does this below,
		// on the Player tag instead.
		if(col.gameObject.name.Equals("targetTrigger")){
			
			if(levelID == 1) {
				player.GetComponent<endlessTallguyControl>().boostbool = false;
				boostSwap = true;
			}
			if(showTutorial == 0){
				// With the tutorial on, contact sets the bike's tilt and flags a single tutorial
				// change.
				player.root.GetComponent<translate>().tilt = 11;
				tutorialScript.changeOnce = true;
			}
		}
		if (col.gameObject.tag.Equals ("Player") && levelID == 0) {
			player.GetComponent<endlessmodeControl>().boostbool = false;
			boostSwap = true;
		}
	}
}
