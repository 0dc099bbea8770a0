/*
 * Each frame, works out the player's race place in two scenes by counting opponent bikes whose z
 * position is ahead of the player's bike. The opponents counted depend on the knock-out level.
 * Bike1 is always counted, and each higher level drops one more bike, from bike5 down to bike2.
 * The bikes dropped match those that ObjectController deactivates. Once the scene's game mode is
 * "GameOver", the place is taken from the opponent total on the "graphics" object instead.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	
		public int lap=0;
		public int Midlap=1;
		public int TimeLaps=0;
		public GameObject bike1;
		public GameObject bike2;
		public GameObject bike3;
		public GameObject bike4;
		public GameObject bike5;
		public GameObject playerBike;
		public int position=0;
		private int level;
		public int OppLap=3;
		public bool brake=true;
		
		private bool scriptname;
		
		public static Common instance = null;

		void Start () {
			// The level is read once here. A missing key gives 0, so all five bikes are counted;
			// at level 5 or above only bike1 is counted.
			level = PlayerPrefs.GetInt ("KnockOutLevel");
		}

	void Update () {
				if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
					if(graphicsStyle.gameMode== "GameOver"){
						// This lookup by name runs on every frame while the game is over.
						position = GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp;
					} else {
						// While the lap-complete flag is true, position is not recalculated and
						// keeps its last value.
						if(tallguyControls.lapCompletebool==false){
			
							position=1;
							if (bike1.transform.position.z > playerBike.transform.position.z) {			
								position++;
							}
			
							// Example: at level 3, bike2 and bike3 are checked but bike4 and bike5
							// are not; if only bike3 is ahead, position ends at 2.
							if(level < 5){
								if (bike2.transform.position.z>playerBike.transform.position.z) {		
									position++;	
								}
							}
							if(level<4){
								if (bike3.transform.position.z > playerBike.transform.position.z) {			
									position++;
								}
							}
							if(level<3){
								if (bike4.transform.position.z > playerBike.transform.position.z) {			
									position++;
								}
							}
				
							if(level <2){
								if (bike5.transform.position.z > playerBike.transform.position.z) {			
									position++;
								}
							}
						}
					}
				}
			
				if(Application.loadedLevelName.Equals("sceneNewEnv")){
					if(styleGui.gameMode== "GameOver"){
						position = GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
					} else {
						// This branch repeats the counting above, but reads the lap flag from the
						// PlayerControl on this same object rather than from a static.
						if(this.transform.GetComponent<PlayerControl>().lapCompletebool==false){			
							position=1;
							if (bike1.transform.position.z > playerBike.transform.position.z) {			
								position++;
							}
							
							if(level < 5){
								if (bike2.transform.position.z>playerBike.transform.position.z) {		
									position++;	
								}
							}
							if(level<4){
								if (bike3.transform.position.z > playerBike.transform.position.z) {			
									position++;
								}
							}
							if(level<3){
								if (bike4.transform.position.z > playerBike.transform.position.z) {			
									position++;
								}
							}
							
							if(level <2){
								if (bike5.transform.position.z > playerBike.transform.position.z) {			
									position++;
								}
							}
						}
					}
				}
		}
}
