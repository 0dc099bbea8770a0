using UnityEngine;

/// <summary>
/// Places track pieces ahead of the rider for endless mode (levels 0) and time attack (level 1),
/// moving the finish-line trigger and adding checkpoint time.
/// </summary>
public class trackEndless : MonoBehaviour {

	public Transform player;
	
	public static AudioSource audioSource;
	public Transform scorePopup;
	
	
	public GameObject TimeFinishLine;
	public GameObject FirstTrack;
	public AnimationClip brake;
	public AudioClip brakeSound;
	bool tunnel;
	bool playercrashed;
	public float timer;
	public AudioClip lapclear;
	
	GameObject previousTime;
	Vector3 position = new Vector3 (3.2f, 0, 0);
	float distance;
	bool trackBool = true;
	int level;
	//infinity board reset track
	public float endPoint = 35.25512f;
	/// <summary>
	/// One track length; every placement moves endPoint forward by this much, so a new piece lands
	/// exactly one length past the last.
	/// </summary>
	float trackLength = 1060.797f;
	public GameObject[] Track = new GameObject[5];
	public static int checkPoints;
	
	float timerValue;
	bool firstTrigger;
	bool triggered;
	endlessmodeGraphics script;
	bool heavyBikeGame;
	bool startTimer;
	bool onceBrake;
	bool instantiate;

	void Start () {
		onceBrake = true;
		script = GameObject.Find ("graphics").GetComponent<endlessmodeGraphics> ();
		triggered = false;
		checkPoints = 0;
		instantiate = true;
		level = PlayerPrefs.GetInt ("levels");
		timer = 0.00f;
		timerValue = 50f;
		// The first placed piece sits one length ahead: 35.25512 + 1060.797 = 1096.05212.
		endPoint += trackLength;
		int trackIndex = 2;
		firstTrigger = true;


		//change name to check which mode is loaded heavybike or normal mode
		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			heavyBikeGame = true;
		} else if (Application.loadedLevelName.Equals ("endlessMode")) {
			heavyBikeGame = false;
		}

		//checking with levels either 1 or 0 endless mode or time attack mode
		//changing the timefinish line based on the mode

		if (level == 1) {
			// Time attack shows the finish line 1000 behind endPoint; the other modes hide it 95
			// past endPoint.
			previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -0.5876374f, endPoint - 1000f), Quaternion.identity);
			previousTime.transform.Rotate (0, 90, 0);
			previousTime.renderer.enabled = true;
		} else {
			previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -.5876374f, endPoint + 95) , Quaternion.identity);
			previousTime.transform.Rotate (0, 90, 0);
			previousTime.renderer.enabled = false;
		}

		if (heavyBikeGame) {
			player.GetComponent<endlessTallguyControl> ().timefinish = previousTime.transform;
		} else if (!heavyBikeGame) {
			player.GetComponent<endlessmodeControl> ().timefinish = previousTime.transform;
		}


		//changing track value so that this track becomes the second track and placing another track from a random index of array
		trackBool = !trackBool;
		
		//placing first track from array values
		trackIndex = Random.Range (0, 3);
		
		// Range(0, 3) never returns 3, so only Track[0..2] are picked at random; index 4 is never
		// read from the array.
		GameObject instantTrack = (GameObject)Track.GetValue (trackIndex); 
		instantTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
		tunnel = true;
		startTimer = false;
		
		//Applying time remainder for various bikes
		if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 1) {
			timerValue = 50f;
		} else if (bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7) {
			timerValue = 48f;	
		} else if (bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8) {
			timerValue = 45f;	
		} else if (bikeSelection.bikeCount == 9) {
			timerValue = 43f;	
		} else if (bikeSelection.bikeCount == 10) {
			timerValue = 40f;	
		} 
		
		// Time limit set by bike: 50 s for bikes 1–2 down to 40 s for bike 10; other counts keep
		// 50 s.
		timer = timerValue;

	}

	void timeover (){

		//disable audio and invoked for game to restart
		GetComponent<AudioSource>().enabled = false;
		endlessmodeGraphics.gameMode = "GameOver";
	}
	
	void Update () {
		
		//starting the timer when the race starts only in time attack mode
		if (level == 1 && startTimer && timer > 0) {
				// Counts down only after the race has started, which is picked up further down, so
				// the first frame never ticks.
				timer -= Time.deltaTime;
						}

		//getting the  information from the respective scnenes
		if (heavyBikeGame) {
			playercrashed = player.GetComponent<endlessTallguyControl> ().crash;
		} else if (!heavyBikeGame) {
			playercrashed = player.GetComponent<endlessmodeControl> ().crash;
		}

		//Activating this script only when the player is not crashed 
		if (!playercrashed) {

			//When the mode is time attack mode the following code is run
			if(level == 1) {

				//getting the race start info and distance of trigger collider
				if (heavyBikeGame) {
					startTimer = endlessTallguyControl.startGame;
					distance = endlessTallguyControl.distance;
				} else if (!heavyBikeGame) {
					startTimer = endlessmodeControl.startGame;
					distance = endlessmodeControl.distance;
				}


				//when timer ran ou display a timeover screen after a bit of amount of time
				if(timer <= 0){

					// Stops the bike every frame while time is out; onceBrake makes sure the brake
					// animation, sound and game-over call run only once.
					player.rigidbody.velocity = Vector3.zero;
					if(!heavyBikeGame){
						endlessmodeControl.timeover = true;
					}
					if(heavyBikeGame){
						endlessTallguyControl.timeover = true;
					}

					if(onceBrake){

						player.animation.Play (brake.name,PlayMode.StopAll);
						player.audio.PlayOneShot(brakeSound);
						print ("timeover!!");
						// Game over waits for the brake animation to finish.
						Invoke ("timeover",brake.length);
						onceBrake = false;
					}

				}

			}

			//when timer still left and the distance is less than -1.5 and this track hasnt been triggered once
			if (timer > 0 && distance <= -1.5f && !triggered) {
				//prevents track trigger from working multiple times
				triggered = true;
						
				//increaes checkpoints in time attack mode
				if(level == 1) {

					checkPoints++;
					audio.clip = lapclear;
					audio.PlayOneShot(lapclear);


					//max health boost code
					if(heavyBikeGame){
						// Passing a checkpoint restores stamina and sets max health back to the
						// starting value.
						endlessTallguyControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;

						endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
						
					}else if(!heavyBikeGame){
						endlessmodeControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
						endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
					}
						
						//allows the next track to trigger when it comes forward since the track collider triggers only after code above it executes
						if(!firstTrigger){

							firstTrigger = true;

							if(timer > 0){
								//adding time for the next track, the bonus shrinking by 7 seconds each time
								if(timerValue >= 10)
									timerValue-=7;
								else
									timerValue = 19f;

								// Adds time only while some is left; an expired timer gets no
								// bonus.
								timer+=timerValue;
						
								//moving track forward by trackLength from position above 
								endPoint += trackLength;
						
								//alternating between a random bank track out of 3 and the first track
								//changing value of tunnel after "first track" from above
						
								int trackIndex;

								// Random pieces alternate with FirstTrack, so FirstTrack appears
								// every second placement.
								if(!tunnel){
									trackIndex = Random.Range (0, 3);
									GameObject instantTrack = (GameObject)Track.GetValue (trackIndex); 
									instantTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
									tunnel = !tunnel;
								}else if(tunnel){
									trackIndex = 4;
									FirstTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
									tunnel = !tunnel;
								}

								// Finish line goes 150 past the new endPoint and is picked up
								// again in OnTriggerExit.
								previousTime.transform.position = new Vector3 (2.46643f, -.5876374f, endPoint+150f);
								Invoke("setting",2.5f);
							}
						//above code executes only once since the else part increments first track once more after trigger on first track
						//that didnt have the timer incrementation attached to it
						}else if(firstTrigger){

							if(timer > 0){
								//adding time for the next track, the bonus shrinking by 15 seconds, finish line 95 meters ahead instead of 150
								if(timerValue >= 10)
									timerValue-=15;

								timer+=timerValue;
							}
							previousTime.transform.position = new Vector3 (2.46643f, -.5876374f, endPoint+95f);
							firstTrigger = false;
							Invoke("setting",2.5f);
						}
					}


			}
				//do the above code if mode is endless
			if(level == 0) {

				//keeping track of track length for endless mode
				if(heavyBikeGame){
					distance = endlessTallguyControl.triggerDistance;
				}else if(!heavyBikeGame){
					distance = endlessmodeControl.triggerDistance;
				}

				//resetting track for endless mode
				if (distance <= -1.5f && !triggered) {
					//prevent multiple triggers as stated above as to performance and execution
					triggered = true;
					if(level == 0) {

						//increasing checkpoints in endless mode
						checkPoints++;
						//moving track forward based on endpoint
						endPoint += trackLength;

						//placing track prefabs
						int trackIndex;
							if(!tunnel){
								trackIndex = Random.Range (0, 3);
								GameObject instantTrack = (GameObject)Track.GetValue (trackIndex); 
								instantTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
								tunnel = !tunnel;
							}else if(tunnel){
								trackIndex = 4;
								FirstTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
								tunnel = !tunnel;
							}
		
					
							//replacing the hidden finish line ahead of the new track
							Destroy(previousTime);
							previousTime = (GameObject)Instantiate (TimeFinishLine, new Vector3 (2.46643f, -.5876374f, endPoint+100f) , Quaternion.identity);
							previousTime.transform.Rotate (0, 90, 0);
							previousTime.renderer.enabled = false;

						if(heavyBikeGame){
							player.GetComponent<endlessTallguyControl> ().timefinish = previousTime.transform;
						}else if(!heavyBikeGame){
							player.GetComponent<endlessmodeControl> ().timefinish = previousTime.transform;
						}
							Invoke("setting",2.5f);
					}
				}
			}
		}
	}
	//ending track for time attack mode
	void OnTriggerExit (Collider col){

		//when the track passes the TimeFinish line the next track gets picked randomly from 3 and moved forward
		//the instantiate flag prevents the track trigger from going off mutliple times
		if (col.name.Contains ("TimeFinish")  && !playercrashed) {

						triggered = true;
				
						if (level == 0) {
								if(instantiate){
										checkPoints ++;
										//moving track forward based on endpoint
										endPoint += trackLength;
										int trackIndex;
										//placing the track regardless
										if(!tunnel){
											trackIndex = Random.Range (0, 3);
											GameObject instantTrack = (GameObject)Track.GetValue (trackIndex); 
											instantTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
											tunnel = !tunnel;
										}else if(tunnel){
											trackIndex = 4;
											FirstTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
											tunnel = !tunnel;
								}
										previousTime.transform.position = new Vector3 (2.46643f, -.5876374f, endPoint + 100f);
										instantiate = false;
										Invoke("setting",2.5f);

							}
						} else if (level == 1 && instantiate) {

								checkPoints ++;
								audio.clip = lapclear;
							
								if(heavyBikeGame){
									endlessTallguyControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
									endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
							
								}else if(!heavyBikeGame){
									endlessmodeControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
									endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
								}
							
								audio.PlayOneShot(lapclear);
								
								scorePopup.GetComponent<TextMesh>().text = "CheckPoint " + checkPoints + " Cleared!";
						Instantiate (scorePopup, transform.position+ new Vector3(0,0.05f,12), Quaternion.identity);
								audio.loop = false;
								if(!firstTrigger) {
										if(timer > 0){
												// The same shrinking bonus as in Update, but in
												// steps of 8 with a reset to 20.
												if(timerValue >= 10)
														timerValue-=8;
												else
														timerValue = 20f;
												timer+=timerValue;
												
												endPoint += trackLength;
												
												int trackIndex;
												
												if(!tunnel){
														trackIndex = Random.Range (0, 3);
														GameObject instantTrack = (GameObject)Track.GetValue (trackIndex); 
														instantTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
														tunnel = !tunnel;
												}else if(tunnel){
														trackIndex = 4;
														FirstTrack.transform.position = new Vector3 (position.x, position.y, endPoint);
														tunnel = !tunnel;
												}
												
												previousTime.transform.position = new Vector3 (2.46643f, -.5876374f, endPoint+150f);
												instantiate = false;
												Invoke("setting",2.5f);

										}else if(timer <= 0){

											// Time ran out at the checkpoint, so the race ends at
											// once with no brake delay.
											endlessmodeGraphics.gameMode = "GameOver";
										}

						} else if(firstTrigger){
								if(timer > 0){
										if(timerValue >= 10)
												timerValue-=15;

										timer+=timerValue;
								}else if(timer <= 0){
									endlessmodeGraphics.gameMode = "GameOver";
								}
								
								previousTime.transform.position = new Vector3 (2.46643f, -.5876374f, endPoint+95f);
								firstTrigger = false;
								instantiate = false;
								Invoke("setting",2.5f);
						}



			}

		}
	}

	/// <summary>
	/// Runs 2.5 s after each trigger so the next track piece can fire again.
	/// </summary>
	void setting(){

		//time after track is triggered back again
		instantiate = true;
		triggered = false;
	}
}
