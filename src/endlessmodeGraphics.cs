/*
 * Draws the in-game HUD and the pause and game-over dialogs for two scenes, reading and writing
 * static state on endlessmodeControl or endlessTallguyControl depending on the loaded scene name.
 * The static string gameMode drives a small state machine: OnGUI renders by mode ("Idle", "Pause",
 * "GameOver", with any other value reset to "Idle"), Update toggles Idle and Pause on the Escape
 * key, and gameoverstatus switches into GameOver. Start must run first, because it builds the
 * layout Rects from the screen size and reads the PlayerPrefs keys "show", "levels" and
 * "SoundOff". Leaving a dialog copies score into the "cash" PlayerPrefs key before loading a
 * scene, and Time.timeScale is 0 while paused or over.
 */
using UnityEngine;
using System.Collections.Generic;

public class endlessmodeGraphics : MonoBehaviour
{
	
	//levelcomplete dialouge
	Rect levelclearMenu;
	Rect levelclearRestart;
	public GUIStyle labels;
	public GUIStyle pauseStyle;
	public GUIStyle nextStyle;
	public GUIStyle resumeStyle;
	public GUIStyle newGameStyle;
	public GUIStyle retryStyle;
	public GUIStyle replayStyle;
	public AudioClip clickSound;
	/// <summary>
	/// Guards the every-third-game-over ad check so it runs at most once per scene load; Start sets
	/// it back to true.
	/// </summary>
	bool showOnce;
	
	public Texture2D scoreDisplay;//assign inspector.
	public Texture2D positionDisplay;//assign inspector
	public Texture2D checkPointDisplay;
	Rect pauseaddbuttonRect;
	Rect smallerRect;
	Rect biggerRect;//for soundbutton
	public Texture2D pauseDialogue;
	public Texture2D filledCircle1;//assign in inspector.
	public Texture2D overDialogue;//assign in inspector.
	public Texture2D scoreTexture;
	public Texture2D distanceTexture;
	public Texture2D timerTexture;
	bool pauseadd;
	Rect dpGrp;
	public Texture timeovertexture;
	public Texture gameovertexture;
	public static Rect pausePos;
	Rect pausePosBtn;
	Rect grpRect;
	Rect pauseDialoguePos;
	Rect resumePos;
	Rect menuPos;
	Rect pausenewGamePos;
	Rect pausemenuPos;
	Rect newGamePos;
	float w;
	float h;
	/// <summary>
	/// Any value other than the three listed is turned back into "Idle" by the default branch of
	/// OnGUI.
	/// </summary>
	public static string gameMode;//Game modes (Idle, Pause, GameOver). It defines the status of the game any given frame.
	string textTime;
	public GUIStyle menuStyle = new GUIStyle();
	static int secs;
	static int mins;
	/// <summary>
	/// A value of 1 turns on the timer display and the time-over image; 0 shows distance on the
	/// game-over dialog instead of checkpoints.
	/// </summary>
	int levels;//store count for checkpoints.
	int distance;
	/// <summary>
	/// Static, so it keeps its value across scene loads; endlessMode's GameOver branch sets it on
	/// qualifying game overs and clears it right after showing an interstitial.
	/// </summary>
	public static bool gameoverbool = true;
	public static bool tallguygameover = true;
	bool showBanner;
	public Texture2D staminaBar;
	bool showPauseAd;
	bool showGameoverAd;
	bool showLevelcompleteAd;
	/// <summary>
	/// Set to 3 in Start; OnGUI draws one filled circle per remaining chance, so values above 3
	/// still show three.
	/// </summary>
	public int chances;
	/// <summary>
	/// OnGUI runs several times per frame, so this flag keeps counterGameOver from increasing more
	/// than once per game over.
	/// </summary>
	bool gameoverCounterOnce;
	/// <summary>
	/// Static, so it counts game overs across scene loads and is shared by both scenes.
	/// </summary>
	public static int counterGameOver;
	//For clock
	int showTutorial;//define "1" for showing pause dialouge
	int staminaCounter;
	public Texture clockBG;
	public Texture clockFG;
	float clockFGMaxWidth;
	float currentHealth;
	int btnHealthX;
	int btnHealthY;
	int btnHealthWidth;
	int btnHealthHeight;
	float newBarWidth;
	public static float MAX_HEALTH;//Current stamina.
	public static int INITIAL_HEALTH;
	bool started;
	bool death;
	bool emptyStamina;
	static Dictionary<string, int> aa;
	/// <summary>
	/// Runs once per scene load; the dialog Rects are fixed from the screen size at this moment, so
	/// a later resolution change only reaches the Rects that Update rebuilds.
	/// </summary>
	void Start()
	{
		AdsManager.HideBanner();
		Handheld.StopActivityIndicator();
		//get the current fill area width.
		clockFGMaxWidth = clockFG.width;
		//Health bar size
		btnHealthWidth=(int)(Screen.height*0.44f);//for landscape mode 19/7/2015
		btnHealthHeight=(int)(Screen.height*0.44f*65/320);//for landscape mode 19/7/2015
		btnHealthX=(int)(Screen.height*1.1365f);//for landscape mode. 19/7/2015
		btnHealthY=(int)(Screen.height*0.03f);//for landscape mode. 19/7/2015
		currentHealth = 102;//For default initial value of stamina.
		showTutorial = PlayerPrefs.GetInt("show");//Called to show pause dialogue
		// The game-over buttons load a scene without restoring timeScale, so this reset is what
		// lets time run again in the reloaded scene.
		Time.timeScale=1;//for desktop testing
		gameMode ="Idle";
		showOnce=true;
		gameoverCounterOnce=true;
		chances=3;
		showBanner =true;
		levels = PlayerPrefs.GetInt ("levels");
		showPauseAd = false;
		showGameoverAd =false;
		showLevelcompleteAd =false;
		pauseadd=true;
		// "SoundOff" equal to 0 means sound is on; any other value mutes, here and in the two
		// later checks of the same key.
		if(PlayerPrefs.GetInt("SoundOff")==0){
			audio.playOnAwake = true;//Music will now be played when level starts
		}else{
			audio.Pause();
		}
		//Resume sound if, on pause earlier, mode was changed to ON.
		if(PlayerPrefs.GetInt("SoundOff")==0){
			audio.enabled = true;
		}else{
			audio.enabled = false;
		}
		w = Screen.width;
		h = Screen.height;
		
		// Integer result of the smaller screen side divided by 24, e.g. 720 / 24 = 30; the Idle
		// HUD later overrides it with a width-based size.
		labels.fontSize = GetFontSize(24);

		//Rects
		dpGrp= new Rect(w*0.02f,h*0.02f,w*0.50f,w*0.5f);
		pausePos = new Rect (Screen.width *0.78f, 10.0f, Screen.width*0.1f, Screen.width*0.1f);
		pausePosBtn= new Rect (Screen.width *0.93f, Screen.height*0.04f, Screen.width*0.05f, Screen.width*0.05f);
		grpRect = new Rect(0,0,w,h);
		pauseDialoguePos =new Rect(Screen.width*0.00f, Screen.height*0.00f, Screen.width*1.00f, Screen.height*1.00f);
		// Dialog buttons share one size, 20% of the width with a 75:275 aspect (1280 wide gives
		// 256 by about 69.8); the pause dialog stacks new game, menu and resume at 45%, 55% and
		// 65% of the height, and game over reuses 55% and 65%.
		resumePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
		pausenewGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.45f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
		pausemenuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
		menuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
		newGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
		
		pauseaddbuttonRect =new Rect(Screen.width *0.72f, Screen.height*0.016f, Screen.width*0.12f, Screen.width*0.12f*67/200);//Ad at top of screen on right corner.
		biggerRect = new Rect (Screen.width *0.71f, Screen.height*0.008f, Screen.width*0.14f, Screen.width*0.14f*67/200);
		smallerRect = new Rect (Screen.width *0.5f, Screen.height*0.016f, Screen.width*0.12f, Screen.width*0.12f*67/200);
		levelclearRestart = new Rect (grpRect.width*0.45f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
		levelclearMenu = new Rect (grpRect.width*0.68f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
		//Set volume according to the sound setting
		if(PlayerPrefs.GetInt("SoundOff")==0){
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
	}
	/// <summary>
	/// Unity calls this several times per frame (layout, repaint and input events), so any one-time
	/// action inside is guarded by a flag.
	/// </summary>
	void OnGUI(){
		switch(gameMode){	
			case "Idle":
			// Only these two scene names are read; in any other scene started stays false and the
			// HUD block below is skipped.
			if(Application.loadedLevelName.Equals("endlessMode")){
				started = endlessmodeControl.startGame;
				death = endlessmodeControl.isdead;
				emptyStamina = endlessmodeControl.emptyStamina;
			}
			if(Application.loadedLevelName.Equals("heavybikeGame")){
				started = endlessTallguyControl.startGame;
				death = endlessTallguyControl.isdead;
				emptyStamina = endlessTallguyControl.emptyStamina;
			}
			if(!death && started){
				///For Stamina///
				//if stamina bar is empty, refill it in exchange for score.
				if(emptyStamina){
					if(Application.loadedLevelName.Equals("endlessMode")){
						endlessmodeControl.emptyStamina = false;
						if(endlessmodeControl.score >= 1000 &&  endlessmodeControl.staminaBarCounter == 0){
							Time.timeScale = 1;
							endlessmodeControl.staminaBarCounter = INITIAL_HEALTH;
							MAX_HEALTH = INITIAL_HEALTH;
							endlessmodeControl.score -= 1000;
						}
					}
					if(Application.loadedLevelName.Equals("heavybikeGame")){
						endlessTallguyControl.emptyStamina = false;
						if(endlessTallguyControl.score >= 1000 &&  endlessTallguyControl.staminaBarCounter == 0){
							endlessTallguyControl.staminaBarCounter = INITIAL_HEALTH;
							MAX_HEALTH = INITIAL_HEALTH;
							endlessTallguyControl.score -= 1000;
						}
					}
				}
				
				// Full stamina gives btnHealthWidth/1.39, e.g. 316/1.39 ≈ 227.3; with
				// INITIAL_HEALTH 100 and MAX_HEALTH 50 the float division gives 0.5 and a bar of
				// about 113.7.
				if(MAX_HEALTH == INITIAL_HEALTH){//stamina is full
					newBarWidth = btnHealthWidth/1.39f;
				}else{
					currentHealth = MAX_HEALTH;
					newBarWidth = (currentHealth / INITIAL_HEALTH) * btnHealthWidth/1.39f;
				}
				// Width and height are passed swapped, so the bar background stands upright near
				// the left edge, 27% down the screen.
				GUI.BeginGroup (new Rect (Screen.width*0.01f, Screen.height*0.27f, btnHealthHeight, btnHealthWidth), staminaBar);
				
				//Skip Rendering BG to make it transparent, just draw foreground.
				if(MAX_HEALTH > 0){
					// A negative height draws upward from 83% of the group height, so the fill
					// shrinks toward the bottom; nothing is drawn once MAX_HEALTH reaches 0.
					GUI.DrawTexture(new Rect(btnHealthHeight*0.3f, btnHealthWidth*0.83f,btnHealthHeight*0.4f, -newBarWidth), clockFG);
				}
				GUI.EndGroup ();
				//Draw filled circle for chances.
				GUI.BeginGroup (new Rect(0, 0, Screen.width, Screen.height));
			// Circles are placed at 31%, 23% and 15% of the height, so the lowest one disappears
			// first as chances fall from 3 to 0.
			if(chances>=3){
				GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.06f,Screen.height*0.31f,Screen.width*0.04f*41/55,Screen.width*0.04f),filledCircle1);
			}
			if(chances>=2){
				GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.06f,Screen.height*0.23f,Screen.width*0.04f*41/55,Screen.width*0.04f),filledCircle1);
			}
			if(chances>=1){
				GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.06f,Screen.height*0.15f,Screen.width*0.04f*41/55,Screen.width*0.04f),filledCircle1);
			}
				//Renders Texture only for score display.
				GUI.DrawTexture(new Rect(Screen.width *0.0f, Screen.height*0.03f,Screen.width*0.15f, Screen.width*0.15f*55/215),scoreTexture);
				//Rndrs Texture only for distance display.
				GUI.DrawTexture(new Rect(Screen.width *0.0f, Screen.height*0.11f,Screen.width*0.15f, Screen.width*0.15f*55/215),distanceTexture);
				
				// Overrides Start's size using width; e.g. 1280 × 0.022 = 28.16, which
				// Convert.ToInt32 rounds to 28.
				labels.fontSize = System.Convert.ToInt32(Screen.width*0.022f);
				string scoreText = null;
				if(Application.loadedLevelName.Equals("heavybikeGame")){
					distance =(int) endlessTallguyControl.distance;
					scoreText=endlessTallguyControl.score.ToString();
					//For timer display during timer mission.
					if(levels==1){
							GUI.DrawTexture(new Rect(Screen.width *0.0f, Screen.height*0.19f,Screen.width*0.15f, Screen.width*0.15f*55/215),timerTexture);
						// Found by name on every GUI call; the object must exist and carry
						// trackEndless, or the call throws a NullReferenceException.
						float t = GameObject.Find("Player").GetComponent<trackEndless>().timer;
						secs = (int)t%60;
						mins = (int)t/60;
						textTime = string.Format("{0:00} : {1:00}",mins,secs);
						GUI.Label(new Rect(Screen.width *0.02f, Screen.height*0.205f,Screen.width*0.05f, Screen.width*0.05f), textTime, labels);
					}
				}else if(Application.loadedLevelName.Equals("endlessMode")){
					distance =(int) endlessmodeControl.distance; 
					scoreText=endlessmodeControl.score.ToString();
					//For timer display during timer mission.
					if(levels==1){
							GUI.DrawTexture(new Rect(Screen.width *0.0f, Screen.height*0.19f,Screen.width*0.15f, Screen.width*0.15f*55/215),timerTexture);
						// endlessMode reads its timer from a different, differently named object
						// than heavybikeGame does.
						float t = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless>().timer;
						secs = (int)t%60;
						mins = (int)t/60;
						textTime = string.Format("{0:00} : {1:00}",mins,secs);
						GUI.Label(new Rect(Screen.width *0.02f, Screen.height*0.205f,Screen.width*0.05f, Screen.width*0.05f), textTime, labels);
					}
				}
				GUI.Label(new Rect(Screen.width *0.02f, Screen.height*0.125f,Screen.width*0.05f, Screen.width*0.05f), distance.ToString(), labels);
				GUI.Label(new Rect(Screen.width *0.02f, Screen.height*0.045f,Screen.width*0.05f, Screen.width*0.05f), scoreText, labels);
				GUI.EndGroup();
				
		//Visibility of pause button.
		if (showTutorial == 1) {
				GUI.enabled = true;
		} else if (showTutorial == 0 && GameObject.Find("Player").transform.root.GetComponent<translate> ().tilt == 14) {
				GUI.enabled = true;
		} else if (showTutorial == 0 && GameObject.Find("Player").transform.root.GetComponent<translate> ().tilt != 14) {
				GUI.enabled = false;			
		}
				// During the tutorial, pressing pause lowers tilt to 16 and does not freeze time;
				// the interstitial is shown only after the tutorial and only once until resume,
				// new game or exit sets pauseadd again.
				if( GUI.Button(pausePosBtn,string.Empty,pauseStyle)){
					//Lower the tilt level under tutorial level.
					if(showTutorial == 0){
						GameObject.Find("Player").transform.root.GetComponent<translate>().tilt= 16;
					}
					audio.PlayOneShot(clickSound);
					if(pauseadd && showTutorial==1){
					print("paused ads");
					AdsManager.ShowAdmobInterstitial();
					pauseadd=false;
					}
					if(showTutorial == 1){
						Time.timeScale = 0;
					}
				// The dialog is drawn from the next OnGUI call onward.
				gameMode ="Pause";
				//Turn off audio
				if(PlayerPrefs.GetInt("SoundOff")==0){
					AudioListener.volume = 0;
				} 
			}
			}
			break;
		
		
			case "Pause":
			GUI.depth = 1;
			
			// Set on every pass through Pause, so time stays frozen for as long as the dialog is
			// up.
			Time.timeScale = 0;
			showPauseAd = true;
			GUI.BeginGroup (grpRect);
			GUI.DrawTexture(pauseDialoguePos,pauseDialogue);
			// Exit saves the current score as cash first; finishing the tutorial through this
			// button writes "show" = 2 and zeroes the stored cash.
			if( GUI.Button(pausemenuPos,string.Empty,menuStyle)){//exit rect
				audio.PlayOneShot(clickSound);
				//Saves data
				if(Application.loadedLevelName.Equals("heavybikeGame")){
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}else if(Application.loadedLevelName.Equals("endlessMode")){
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				if(showTutorial == 0){
					PlayerPrefs.SetInt("show",2);
					PlayerPrefs.SetInt("cash",0);
				}
				showPauseAd = false;
				pauseadd=true;
				PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				bikeSelection.backToMode=false;
				// The scene change takes effect later, so the timeScale and volume lines below
				// still run.
				Application.LoadLevel("mainMenu3");
				Time.timeScale = 1;
				//Enable Music
				if(PlayerPrefs.GetInt("SoundOff")==0){
					AudioListener.volume = 1;
				}  
			}
			// Resume and new game are greyed out while the tutorial is running.
			if(showTutorial == 0){
			GUI.enabled = false;
			}else if(showTutorial == 1){
			GUI.enabled = true;
			}
			if( GUI.Button(resumePos,string.Empty,resumeStyle)){//resume Rect
				audio.PlayOneShot(clickSound);
				//Continue game
				gameMode="Idle";
				Time.timeScale=1;
				pauseadd=true;
				showPauseAd = false;
				//Enable audio
				if(PlayerPrefs.GetInt("SoundOff")==0){
					AudioListener.volume = 1;
				}  
			}
			if( GUI.Button(pausenewGamePos,string.Empty,newGameStyle)){//newGame Rect
				audio.PlayOneShot(clickSound);
				pauseadd=true;
				showPauseAd = false;
				if(Application.loadedLevelName.Equals("heavybikeGame")){
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}else if(Application.loadedLevelName.Equals("endlessMode")){
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				// Reloads the current scene; the PlayerPrefs writes below still happen because the
				// load is not immediate.
				Application.LoadLevel(Application.loadedLevel);
				//Restart game, reset score
				PlayerPrefs.SetInt("score",0);
				PlayerPrefs.SetInt("KnockOutLevel",1);
				Time.timeScale = 1;
				//Enable audio
				if(PlayerPrefs.GetInt("SoundOff")==0){
					AudioListener.volume = 1;
				}  
			}
			GUI.EndGroup ();
			break;
		
			case "GameOver":
			showGameoverAd = true;
			Time.timeScale = 0;
			// Written onto the shared labels style, so the text color stays light blue for the
			// rest of this scene.
			labels.normal.textColor = new Color(200/255f,230/255f, 1f);
			if(showBanner){
				showBanner = false;
			}
			if(Application.loadedLevelName.Equals("heavybikeGame")){
				if(gameoverCounterOnce){
					counterGameOver++;
					gameoverCounterOnce = false;
				}
				// counterGameOver 1 gives 1 % 3 == 1 and an ad, 2 and 3 give none, 4 gives one
				// again, so ads follow the 1st, 4th, 7th game over counted across both scenes.
				if(counterGameOver%3 == 1 && showOnce){
				tallguygameover = true;
				showOnce=false;
				}
				if(tallguygameover){print("sdf");AdsManager.ShowUnityInterstitial();tallguygameover=false;}
			}else if(Application.loadedLevelName.Equals("endlessMode")){
				if(gameoverCounterOnce){
					counterGameOver++;
					gameoverCounterOnce = false;
				}
				if(counterGameOver%3 == 1 && showOnce){
				gameoverbool = true;
				showOnce=false;
				}
				if(gameoverbool){print("sdf");AdsManager.ShowUnityInterstitial();gameoverbool=false;}
			}
			// Disables the music source only when sound is on, since with sound off Update already
			// keeps it paused.
			if(PlayerPrefs.GetInt ("SoundOff") == 0) {
				audio.enabled = false;
			}
			GUI.BeginGroup (grpRect);
			GUI.DrawTexture(pauseDialoguePos,overDialogue);
			string scores = null;
			if(Application.loadedLevelName.Equals("heavybikeGame")){
				scores = endlessTallguyControl.score.ToString();
			}else if(Application.loadedLevelName.Equals("endlessMode")){
				scores = endlessmodeControl.score.ToString();
			}
			//Draw different image for time over.
				if(levels == 1){
				// Looks the player up by tag here, unlike the name lookups used by the HUD.
				if(GameObject.FindGameObjectWithTag("Player").GetComponent<trackEndless>().timer <= 0){
					GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.25f)/2,(Screen.height-Screen.width*0.7f*226/512)/2,Screen.width*0.25f,Screen.width*0.25f*27/187),timeovertexture);
					}if(GameObject.FindGameObjectWithTag("Player").GetComponent<trackEndless>().timer > 0){
					GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.height*0.0f,Screen.width*1.00f,Screen.width*1.00f),gameovertexture);
					}
				}else if(levels == 0){
					GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.height*0.0f,Screen.width*1.00f,Screen.width*1.00f),gameovertexture);
				}
			GUI.DrawTexture(new Rect(Screen.width *0.35f, Screen.height*0.405f,Screen.width*0.07f, Screen.width*0.07f*45/57),scoreDisplay);
			GUI.Label(new Rect(Screen.width *0.43f, Screen.height*0.42f,Screen.width*0.1f, Screen.width*0.1f), scores, labels);
			// Set after the score label is drawn, so the score uses the HUD size on the first pass
			// and 3% of the width after that.
			labels.fontSize = System.Convert.ToInt32(Screen.width*0.03f );//for Checkpoints.
				if(levels == 0){
							GUI.DrawTexture(new Rect(Screen.width *0.52f, Screen.height*0.39f,Screen.width*0.08f, Screen.width*0.08f*45/57),positionDisplay);
							// Shows the distance last cached by the Idle HUD, since this branch
							// does not read it again.
							GUI.Label(new Rect(Screen.width *0.58f, Screen.height*0.42f,Screen.width*0.1f, Screen.width*0.1f), distance.ToString(), labels);
				}if(levels == 1){
							GUI.DrawTexture(new Rect(Screen.width *0.56f, Screen.height*0.39f,Screen.width*0.07f, Screen.width*0.07f*45/57),checkPointDisplay);
							GUI.Label(new Rect(Screen.width *0.64f, Screen.height*0.42f,Screen.width*0.1f, Screen.width*0.1f) ,trackEndless.checkPoints.ToString(), labels);
				}
			// Unlike the pause dialog's exit, this leaves Time.timeScale at 0 when loading the
			// menu.
			if( GUI.Button(menuPos,string.Empty,menuStyle)){//exit
				audio.PlayOneShot(clickSound);
				showGameoverAd = false;
				if(Application.loadedLevelName.Equals("heavybikeGame")){
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}else if(Application.loadedLevelName.Equals("endlessMode")){
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				bikeSelection.backToMode=false;
				Application.LoadLevel("mainMenu3");
				if(PlayerPrefs.GetInt("SoundOff")==0){
					AudioListener.volume = 1;
				}  
			}
			if( GUI.Button(newGamePos,string.Empty,retryStyle)){
				audio.PlayOneShot(clickSound);
				showGameoverAd = false;
				if(Application.loadedLevelName.Equals("heavybikeGame")){
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash",endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}else if(Application.loadedLevelName.Equals("endlessMode")){
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash",endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				Application.LoadLevel(Application.loadedLevel);
				if(PlayerPrefs.GetInt("SoundOff")==0){
					AudioListener.volume = 1;
				}  
			}
			GUI.EndGroup ();
			break;
		
			// Catches any unknown mode string and falls back to the HUD.
			default:
			gameMode ="Idle";
			break;
		}		
	}	

	/// <summary>
	/// For each touch still in progress, each dialog Rect is rebuilt: levelclearMenu and
	/// levelclearRestart grow to 22% and pausePos to 12% while touched, and the others get the same
	/// Rect either way. A touch that has ended or been cancelled resets them all, and with no
	/// touches nothing changes.
	/// </summary>
	void Update(){
		foreach(Touch t in Input.touches){
			if(t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled){
				// Touch y counts from the bottom and GUI y from the top; e.g. on a 720-high screen
				// a touch at y 100 becomes 620.
				Vector2 v = new Vector2(t.position.x, Screen.height-t.position.y);
				if(resumePos.Contains(v)){
					resumePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}else{
					resumePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}
				if(pausemenuPos.Contains(v)){
					pausemenuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}else{
					pausemenuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}
				if(levelclearMenu.Contains(v)){
					levelclearMenu = new Rect (grpRect.width*0.67f, grpRect.height*0.64f, grpRect.width*0.22f, grpRect.width*0.22f*75/275);
				}else{
					levelclearMenu = new Rect (grpRect.width*0.68f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}
				if(pausenewGamePos.Contains(v)){
					pausenewGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.45f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}else{
					pausenewGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.45f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}
				if(levelclearRestart.Contains(v)){
					// Both branches here place levelclearRestart at 50% of the width, so after the
					// first touch it no longer sits at Start's 45%.
					levelclearRestart = new Rect (grpRect.width*0.5f, grpRect.height*0.64f, grpRect.width*0.22f, grpRect.width*0.22f*75/275);
				}else{
					levelclearRestart = new Rect (grpRect.width*0.5f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
					
				}
				if(menuPos.Contains(v)){
					menuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}else{
					menuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}
				if(newGamePos.Contains(v)){
					newGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}else{
					newGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				}
				if(pausePos.Contains(v)){
					pausePos = new Rect(Screen.width *0.86f, 9, Screen.width*0.12f, Screen.width*0.12f);
				}
				else{
					pausePos = new Rect (Screen.width *0.87f, 10.0f, Screen.width*0.1f, Screen.width*0.1f);
				}
			}else{
				pausenewGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.45f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				levelclearRestart = new Rect (grpRect.width*0.5f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);				
				levelclearMenu = new Rect (grpRect.width*0.5f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				menuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				newGamePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				resumePos = new Rect (grpRect.width*0.4f, grpRect.height*0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				pausemenuPos = new Rect (grpRect.width*0.4f, grpRect.height*0.55f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
				pausePos = new Rect (Screen.width *0.87f, 10.0f, Screen.width*0.1f, Screen.width*0.1f);
			}
		}
		// Re-paused every frame while the setting is off, so the music cannot resume on its own.
		if(PlayerPrefs.GetInt ("SoundOff") != 0) {
			audio.Pause();
		}
		// Escape toggles Idle and Pause only after the run has started and while the player is
		// alive, so GameOver is never left this way; in heavybikeGame it only works after the
		// tutorial.
		if(Application.loadedLevelName.Equals("endlessMode")){  
		if(!endlessmodeControl.isdead){
			if (Input.GetKeyDown (KeyCode.Escape) ) {
				audio.PlayOneShot(clickSound);
				//Pausing
					//if game is running execute the code to change to pause but not when it is dead.
				if(endlessmodeControl.startGame){
					if(gameMode == "Idle"){
						Time.timeScale = 0;
						gameMode ="Pause";
						// Escape clears pauseadd without showing an ad, so a pause-button press
						// during this pause shows none either; resuming sets it again.
						if(pauseadd){
						print("pause");
						pauseadd=false;
						}
						//Turn off audio
						if(PlayerPrefs.GetInt("SoundOff")==0){
							AudioListener.volume = 0;
						} 
					}	
					//Resume
					else if(gameMode.Equals("Pause")){
						showPauseAd = false;
						gameMode ="Idle";
						Time.timeScale = 1;
						//Enable audio
						if(PlayerPrefs.GetInt("SoundOff")==0){
							AudioListener.volume = 1;
						}   
						pauseadd=true;
					}
				}
			}
		}	
		}else if(Application.loadedLevelName.Equals("heavybikeGame")){
			if(showTutorial == 1){  		
			if(!endlessTallguyControl.isdead){
				if (Input.GetKeyDown (KeyCode.Escape) ) {
					//Pausing
						//if game is running execute the code to change to pause but not when it is dead.
					if(endlessTallguyControl.startGame){
						if(gameMode == "Idle"){
							Time.timeScale = 0;
							gameMode ="Pause";
							if(pauseadd){
							print("hvawe");
							pauseadd=false;
							}
							//Turn off audio
							if(PlayerPrefs.GetInt("SoundOff")==0){
								AudioListener.volume = 0;
							} 
						}	
						//Resume
						else if(gameMode.Equals("Pause")){
							showPauseAd = false;
							gameMode ="Idle";
							Time.timeScale = 1;
							//Enable audio
							if(PlayerPrefs.GetInt("SoundOff")==0){
								AudioListener.volume = 1;
							}   
							pauseadd=true;
						}
					}
				}
			}
			}
		}
	}//Update function
	
	/// <summary>
	/// Integer division of the smaller screen side; e.g. 720 / 24 = 30, and a Ratio of 0 throws
	/// DivideByZeroException.
	/// </summary>
	int GetFontSize(int Ratio)
	{
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}
	/// <summary>
	/// Mutes all audio and freezes time on entering GameOver; the game-over menu and retry buttons
	/// restore the volume only when sound is on.
	/// </summary>
	void gameoverstatus(){
		//Turn off audio
		AudioListener.volume = 0;
		gameMode="GameOver";
		Time.timeScale=0;
	}
}
