/*
 * Drives a bike-selection screen: a camera transform eases toward one of ten bikes, the top bars
 * show cash and the selected bike's price, and the player either buys a locked bike or opens a
 * mode overlay to start a race. Update moves the camera, derives price and the Play/Buy state from
 * bikeCount and PlayerPrefs, animates a tutorial hand and reads touches on the overlay. OnGUI
 * draws the buttons, changes bikeCount, records purchases and starts scene loads. The two methods
 * share state through fields: GameMode switches between the carousel and the mode overlay,
 * showTutorial gates which buttons are enabled, and flags set by touches are consumed by Update on
 * the following frame. PlayerPrefs carries cash, unlock flags, sound settings and the chosen
 * bike's textures and mode to the race scenes.
 */
using UnityEngine;
using System.Collections;

public class bikeSelection : MonoBehaviour {
private bool moveup= true;
public float angle=20;
private bool setonce= true;
/// <summary>
/// Static, so it survives scene loads; when true at Start the mode overlay opens straight away, and
/// choosing a mode or pressing back in the overlay clears it.
/// </summary>
public static bool backToMode;
public Transform bgMusic;
public Transform myself;
public Texture2D accelerationtexture;
public Texture2D transparent;
public GUIStyle labels;
public GUIStyle buyLock;
public Transform bike1;
public Transform bike2;
public Transform bike3;
public Transform bike4;
public Transform bike5;
public Transform bike6;
public Transform bike7;
public Transform bike8;
public Transform bike9;
public Transform bike10;
private Rect nextRect;
private Rect backRect;
private Rect backBtnRect;
private Rect playBtn;
private Rect buyRect;
public GUIStyle back;
public GUIStyle buy;
public  GUIStyle endless;
public GUIStyle knockout;
public GUIStyle timeMode;
public GUIStyle nextBtn;
public GUIStyle backBtn;
public Texture2D loadingtext;
public GUIStyle play;
/// <summary>
/// Selected bike; the Next and Back arrows only step it within 1 to 10. Being static, it keeps the
/// last choice when this scene is loaded again in the same run.
/// </summary>
public static int bikeCount=1;
public Texture2D scorebar;
public Texture2D scorebarFlipped;
/// <summary>
/// True when the selected bike may be ridden (bikes 1 and 2, or one whose unlock flag is saved);
/// OnGUI then shows Play instead of Buy.
/// </summary>
bool playmode;
bool nextAvailable; 
bool backAvailable;
int price=0;
int cash;
bool playBtnClicked;
bool GameMode;
private Rect knockoutRect;
private Rect endlessRect;
private Rect timeModeRect;
bool endlessBtnClicked;
bool timemodeBtnClicked;
bool knockutBtnClicked;
public AudioClip purchaseSound;
public Texture2D emptyProgressBar;
public Texture2D fullProgressBar;
/// <summary>
/// Set by the mode buttons in OnGUI; once non-null, OnGUI draws the loading text and progress bar
/// every frame.
/// </summary>
AsyncOperation async = null;
private float myTimer=1.0f;
public Texture hand;
public Texture whiteHand;
private Rect handRect;
public AudioClip clickSound;
private Vector2 positionHand ;
/// <summary>
/// Tutorial stage: 0 runs the guided hand and keeps most buttons disabled, 1 is normal use, 2 draws
/// the hand at a fixed angle and in the overlay leaves only the back button enabled.
/// </summary>
private int showTutorial;
private bool movedown;
/// <summary>
/// Vertical bounds in GUI pixels (y grows downward) between which Update bobs the tutorial hand;
/// Start, the Next and Play buttons and the stage-2 branch of OnGUI move them.
/// </summary>
private float lowerRange;
private float upperRange;
private bool buttonshow;
private bool loadingbar;
private string levelname;
/// <summary>
/// Reads saved settings, sets the tutorial stage and lays out every button as a fraction of the
/// screen size, so the layout follows the resolution at scene start.
/// </summary>
void Start()
{
AdsManager.ShowBanner();
AdsManager.ShowAdmobInterstitial();		
	
	// Update sets timeScale to 0 while starting a race; this puts it back to 1 when the screen
	// opens.
	Time.timeScale = 1;

PlayerPrefs.SetInt("show",1);
		showTutorial = PlayerPrefs.GetInt("show");

		// A stored 0 keeps the tutorial at stage 0; any other value is copied as it is.
		if(PlayerPrefs.GetInt("show")==0)
		{
			PlayerPrefs.SetInt("show",0);
			showTutorial=0;
		}
		else
		{
			showTutorial = PlayerPrefs.GetInt("show");
		}

		if(showTutorial==0)
		{
			// Starting the tutorial grants 1000 cash, overwriting whatever was saved.
			PlayerPrefs.SetInt("cash",1000);
		}

		// Stage 2 is only kept when returning straight to the mode overlay; otherwise the stage
		// drops to 1 and is saved.
		if(showTutorial==2 && !backToMode)
		{
			showTutorial=1;
			PlayerPrefs.SetInt("show",1);
		}


// The hand starts 84% across and 25% down, which equals lowerRange, so Update's first step turns
// it downward.
positionHand= new Vector2(Screen.width*0.84f,Screen.height*0.25f);
		// The hand keeps a 210:336 width-to-height ratio; on a 1280-wide screen that is 76.8 by
		// about 122.9 pixels.
		handRect= new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*(336f/210f));
	playBtnClicked =false;
		endlessBtnClicked=false;
	cash = PlayerPrefs.GetInt("cash");
		GameMode=false;
		// MusicOff 0 plays and 1 pauses the background music; any other value leaves it as it is.
		if(PlayerPrefs.GetInt("MusicOff")==0)
		{
			bgMusic.audio.Play();
		}
		if(PlayerPrefs.GetInt("MusicOff")==1)

		{
			bgMusic.audio.Pause();
		}
		if(PlayerPrefs.GetInt("SoundOff")==1)
		{
			AudioListener.volume =1;
		}
		

		// The listener is left at full volume; the SoundOff setting is applied where each click or
		// purchase sound checks it before PlayOneShot.
		AudioListener.volume = 1;
		price=0;
		playmode=true;
		nextRect = new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
		backRect= new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
		// Back, Play and Buy share one size, with height 57/148 of width; Play and Buy occupy the
		// same rect and only one is drawn, chosen by playmode.
		backBtnRect= new Rect (Screen.width * 0.00f, Screen.height * 0.88f,Screen.width * 0.17f , Screen.width * 0.17f*(57f/148f));
		playBtn = new Rect(Screen.width * 0.82f, Screen.height * 0.88f,Screen.width * 0.17f , Screen.width * 0.17f*(57f/148f));
		buyRect=new Rect(Screen.width * 0.82f, Screen.height * 0.88f,Screen.width * 0.17f , Screen.width * 0.17f*(57f/148f));
		// Mode tiles are a quarter of the screen wide with height 344/383 of that width, placed
		// left to right as knockoutRect, timeModeRect, endlessRect.
		endlessRect = new Rect(Screen.width*0.67f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
		knockoutRect = new Rect(Screen.width* 0.075f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
		timeModeRect = new Rect(Screen.width* 0.37f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
	if(backToMode)
	{
		GameMode =true;
		
	}
		lowerRange = Screen.height*0.25f;
		upperRange=Screen.height*0.4f;
}
/// <summary>
/// Per-frame logic that OnGUI relies on: bobs the tutorial hand, handles Escape, writes race
/// settings after a mode tap, eases the camera to the selected bike, recomputes price and playmode,
/// and reads touches to enlarge pressed buttons and pick a mode.
/// </summary>
void Update()
{
	// Bobs the hand 6 pixels per frame between lowerRange and upperRange; on a 720-pixel-high
	// screen with Start's range of 180 to 288 that is 18 frames each way. The step is per frame,
	// not per second, so speed follows frame rate.
	if((showTutorial==0 || showTutorial==2))
		{
					if(positionHand.y<=lowerRange)
					{
					movedown=true;
					moveup=false;
					}

					else if(positionHand.y>=upperRange)
					{
						moveup=true;
						movedown=false;
					}

					if(moveup)
					{
						positionHand.y-=6;
					}
					else if(movedown)
					{
						positionHand.y+=6;
					}
				}

	// Escape is only handled in stage 1: it closes the mode overlay if open, otherwise returns to
	// the main menu.
	if(showTutorial==1)
	{
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			if(!GameMode)
			{
				Application.LoadLevel("mainMenu3");
			}

			if(GameMode)
			{
				GameMode=false;
			}
		}
	}
	// Runs the frame after a mode tile is touched, because the touch loop that sets playBtnClicked
	// comes later in Update. It freezes time, saves the chosen bike's texture names for the race
	// scene, stores the mode and resets the score.
	if(playBtnClicked)
	{
		Time.timeScale=0;
		if(bikeCount==1)
		{
			// Light bikes (1, 3, 5, 6, 7, 8) keep their rider and body under children named
			// biker_fat-01 and bike_body; the mainTexture names are what gets saved.
			string biker = bike1.transform.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
			string bike = bike1.transform.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			// The else-if chain stores one mode: knockutBtnClicked writes KnockOutLevel 1,
			// otherwise endless writes levels 0 and time mode writes levels 1.
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		else if(bikeCount==3)
		{
			string biker = bike3.transform.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
			string bike = bike3.transform.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
			print(bike+" : "+biker);
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		else if(bikeCount==5)
		{
			string biker = bike5.transform.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
			string bike = bike5.transform.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
			print(bike+" : "+biker);
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		else if(bikeCount==6)
		{
			string biker = bike6.transform.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
			string bike = bike6.transform.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
			print(bike+" : "+biker);
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		else if(bikeCount==7)
		{	
			string biker = bike7.transform.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
			string bike = bike7.transform.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
			print(bike+" : "+biker);
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		else if(bikeCount==8)
		{	
			string biker = bike8.transform.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture.name;
			string bike = bike8.transform.transform.FindChild("bike_body").transform.renderer.material.mainTexture.name;
			print(bike+" : "+biker);
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		//heavybike
		
		
		else if(bikeCount==2)
		{
			// Heavy bikes (2, 4, 9, 10) use children named biker-v3 and bike_crb instead; the same
			// bike numbers pick the heavy scenes in OnGUI.
			string biker =bike2.transform.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
			string bike =bike2.transform.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			print(bike+" : "+biker);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
			
		}
		else if(bikeCount==4)
		{
			string biker = bike4.transform.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
			string bike =bike4.transform.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			print(bike+" : "+biker);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		
		else if(bikeCount==9)
		{	
			string biker = bike9.transform.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
			string bike = bike9.transform.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		else if(bikeCount==10)
		{	
			string biker =bike10.transform.transform.FindChild("biker-v3").transform.renderer.material.mainTexture.name;
			string bike = bike10.transform.transform.FindChild("bike_crb").transform.renderer.material.mainTexture.name;
			PlayerPrefs.SetString("bikerMesh",biker);
			PlayerPrefs.SetString("bikeMesh",bike);
			if(knockutBtnClicked)
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
			}
			else if(endlessBtnClicked)
			{
				PlayerPrefs.SetInt("levels",0);
			}
			else if(timemodeBtnClicked)
			{
				PlayerPrefs.SetInt("levels",1);
			}
			PlayerPrefs.SetInt("score", 0);
		}
		
		
		// Cleared so the settings are written once per tap; the mode flags themselves stay set.
		playBtnClicked = false;
	}

	// Each bike branch sets the price, loads its acceleration image from Resources and eases the
	// camera toward the bike plus offset (5.5, 3.5, 0). Lerp with deltaTime*1.5 closes about 2.5%
	// of the gap per frame at 60 fps, so the camera slows as it arrives.
	if(bikeCount==1)
	{
		price =0;
		myself.position = Vector3.Lerp(myself.position, bike1.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		playmode = true;
		accelerationtexture=Resources.Load<Texture2D>("ac1");
		
	}
	
	if(bikeCount==2)
	{
		price =0;
		accelerationtexture=Resources.Load<Texture2D>("ac2");
		myself.position = Vector3.Lerp(myself.position, bike2.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		playmode=true;
	}
	
	// Priced bikes are playable only if PlayerPrefs holds the exact string "true" under bikeN,
	// which the Buy button writes.
	if(bikeCount==3)
	{
		price = 5000;
		accelerationtexture=Resources.Load<Texture2D>("ac3");
		myself.position = Vector3.Lerp(myself.position, bike3.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		if(PlayerPrefs.GetString("bike3")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
	}
	if(bikeCount==4)
	{
		price = 8000;
		accelerationtexture=Resources.Load<Texture2D>("ac4");
		myself.position = Vector3.Lerp(myself.position, bike4.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		if(PlayerPrefs.GetString("bike4")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
		
	}
	if(bikeCount==5)
	{
		price = 13000;
		myself.position = Vector3.Lerp(myself.position, bike5.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		accelerationtexture=Resources.Load<Texture2D>("ac5");
		if(PlayerPrefs.GetString("bike5")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
	}
	
	if(bikeCount==6)
	{
		price = 18000;
		accelerationtexture=Resources.Load<Texture2D>("ac6");
		myself.position = Vector3.Lerp(myself.position, bike6.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		if(PlayerPrefs.GetString("bike6")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
		
		
	}
	if(bikeCount==7)
	{
		price = 23000;
		accelerationtexture=Resources.Load<Texture2D>("ac7");
		myself.position = Vector3.Lerp(myself.position, bike7.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		if(PlayerPrefs.GetString("bike7")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
		
	}
	if(bikeCount==8)
	{
		price = 28000;
		accelerationtexture=Resources.Load<Texture2D>("ac8");
		myself.position = Vector3.Lerp(myself.position, bike8.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		if(PlayerPrefs.GetString("bike8")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
		
	}
	if(bikeCount==9)
	{
		accelerationtexture=Resources.Load<Texture2D>("ac9");
		price = 33000;
		myself.position = Vector3.Lerp(myself.position, bike9.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		if(PlayerPrefs.GetString("bike9")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
		
	}
	if(bikeCount==10)
	{
		accelerationtexture=Resources.Load<Texture2D>("ac10");
		price = 40000;
		myself.position = Vector3.Lerp(myself.position, bike10.position + new Vector3 (5.5f, 3.5f, 0), Time.deltaTime * 1.5f);
		if(PlayerPrefs.GetString("bike10")=="true")
		{
			playmode =true;
		}
		else
		{
			playmode =false;
		}
		
	}
	// Arrows are hidden at the ends: Next on bike 10, Back on bike 1.
	if(bikeCount<10)
	{
		nextAvailable=true;
	}
	
	else{
		nextAvailable=false;
	}
	
	if(bikeCount>1)
	{
		backAvailable=true;
	}
	else
	{
		backAvailable=false;
	}
	
	foreach (Touch touch in Input.touches) {
		if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled )
		{
			// Touch positions have their origin at the bottom-left and GUI rects at the top-left,
			// so y is flipped before hit-testing.
			Vector2 inputPos=new Vector2(touch.position.x,Screen.height-touch.position.y);
			// A touched arrow grows from 10% to 12% of screen width and shifts slightly up and
			// left; an active touch elsewhere restores it.
			if(backRect.Contains(inputPos))
			{
				backRect= new Rect(Screen.width*0.049f,Screen.height*0.39f,Screen.width*0.12f,Screen.width*0.12f);
			}
			else
			{
				backRect= new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
			}


			if(nextRect.Contains(inputPos))
			{
				nextRect = new Rect(Screen.width*0.84f,Screen.height*0.39f,Screen.width*0.12f,Screen.width*0.12f);
			}
			else
			{
				nextRect = new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
			}
				
			// Mode tiles react to touches here as well as to GUI.Button in OnGUI. Endless is
			// allowed in stages 0 and 1, the other two only in stage 1, matching the GUI.enabled
			// rules in OnGUI.
			if(GameMode && endlessRect.Contains(inputPos) && showTutorial!=2)
			{
				loadingbar=true;
				endlessBtnClicked=true;
				playBtnClicked =true;
				endlessRect = new Rect(Screen.width*0.66f,Screen.height*0.29f,Screen.width*0.27f,Screen.width*0.27f*344f/383f);
			}
			if(GameMode && knockoutRect.Contains(inputPos) && showTutorial==1)
			{
				loadingbar=true;
				timemodeBtnClicked=true;
				playBtnClicked =true;
				knockoutRect = new Rect(Screen.width*0.074f,Screen.height*0.29f,Screen.width*0.27f,Screen.width*0.27f*344f/383f);
			}
			if(GameMode && timeModeRect.Contains(inputPos)  && showTutorial==1)
			{
				loadingbar=true;
				knockutBtnClicked=true;
				timeModeRect = new Rect(Screen.width*0.36f,Screen.height*0.29f,Screen.width*0.27f,Screen.width*0.27f*344f/383f);
				playBtnClicked =true;
				
			}
		}
		else
		{
			// Ended or cancelled touches return every button to its resting size.
			nextRect = new Rect(Screen.width*0.85f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
			backRect= new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.1f,Screen.width*0.1f);
			endlessRect = new Rect(Screen.width*0.67f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
			knockoutRect = new Rect(Screen.width* 0.075f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
			timeModeRect = new Rect(Screen.width* 0.37f,Screen.height*0.3f,Screen.width*0.25f,Screen.width*0.25f*344f/383f);
		}
	}
	if(loadingbar)
	{
		LoadALevel(levelname);
	}
}
IEnumerator LoadALevel(string levelName)
{
	
	async = Application.LoadLevelAsync(levelName);
	yield return async;
}

/// <summary>
/// Draws either the mode overlay or the bike carousel depending on GameMode, then the loading bar
/// and tutorial hand. GUI.enabled is not reset between buttons, so each button inherits the last
/// value set above it; keep that order in mind when adding controls.
/// </summary>
void OnGUI()
{
	if(GameMode)
		{
		
			
			
		// Full-screen texture drawn behind the mode tiles.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),transparent,ScaleMode.StretchToFill);


			if(showTutorial==2)
			{
				GUI.enabled =false;
			}
			else
			{
				GUI.enabled =true;
			}
			if(GUI.Button (endlessRect, "", endless))
			{
				print ("Endless");
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				// Light bikes load endlessMode and heavy bikes heavybikeGame; the next tile uses
				// the same split, while the third loads sceneNewEnv or heavyBikeEnvoirment.
				if(bikeCount==1 || bikeCount ==3 || bikeCount ==5 || bikeCount ==6 || bikeCount ==7 || bikeCount ==8)
				{
					async = Application.LoadLevelAsync("endlessMode");
					levelname="endlessMode";

				}
				
				
				if(bikeCount== 2 || bikeCount == 4 || bikeCount==9 || bikeCount ==10)
				{
					async=Application.LoadLevelAsync("heavybikeGame");
					levelname="heavybikeGame";
				}
				// loadingbar hides the stage-0 hand, and clearing backToMode stops the overlay
				// opening by itself the next time this scene starts.
				loadingbar=true;
				
				backToMode=false;
			}
			
			
			if(showTutorial==0 || showTutorial==2)
			{
				GUI.enabled =false;
			}
			else if(showTutorial==1)
			{
				GUI.enabled =true;
			}
			if(GUI.Button (knockoutRect, "", knockout))
			{
				
				print ("Time Trail");
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				if(bikeCount==1 || bikeCount ==3 || bikeCount ==5 || bikeCount ==6 || bikeCount ==7 || bikeCount ==8)
				{
					async = Application.LoadLevelAsync("endlessMode");
					levelname="endlessMode";
				}
				
				
				if(bikeCount== 2 || bikeCount == 4 || bikeCount==9 || bikeCount ==10)
				{
					async=Application.LoadLevelAsync("heavybikeGame");
					levelname="heavybikeGame";
					
				}
				loadingbar=true;

				

				backToMode=false;
			}
			
			
			
			// No GUI.enabled change precedes this tile, so it keeps the state set for the knockout
			// tile: disabled in stages 0 and 2.
			if(GUI.Button (timeModeRect, "", timeMode))
			{
				
				print ("knockout");
				
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				if(bikeCount==1 || bikeCount ==3 || bikeCount ==5 || bikeCount ==6 || bikeCount ==7 || bikeCount ==8)
				{
					async = Application.LoadLevelAsync("sceneNewEnv");
					levelname="sceneNewEnv";
				}
				
				
				if(bikeCount== 2 || bikeCount == 4 || bikeCount==9 || bikeCount ==10)
				{
					async=Application.LoadLevelAsync("heavyBikeEnvoirment");
					levelname="heavyBikeEnvoirment";
					
				}
				loadingbar=true;

				

				backToMode=false;
			}
			
			if(showTutorial==0)
			{

				GUI.enabled =false;

			}
			else if(showTutorial==2 || showTutorial==1)
			{
				GUI.enabled =true;
			}
			// Closing the overlay ends the tutorial (stage 1 is saved) and restores time, which
			// Update may have frozen.
			if(GUI.Button(backBtnRect, "", back))
			{
				
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				GameMode =false;
				backToMode=false;
				PlayerPrefs.SetInt("show",1);
				showTutorial =1;

				Time.timeScale=1;
			}
	}
	



		
		// The fill width is 25% of screen width times async.progress, e.g. 125 pixels at 1000 wide
		// and progress 0.5. From 0.9 on, a bar at 97% of full length is drawn on top so it looks
		// complete.
		if(async!=null)
		{

			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.7f,Screen.height*0.9f,Screen.width*0.15f,Screen.width*0.15f*(82f/512f)),loadingtext);
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.5f,Screen.height*0.9f,Screen.width*0.25f,Screen.width*0.25f*(72f/853f)),emptyProgressBar);
			GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.495f,Screen.height*0.905f,Screen.width*0.25f*async.progress,Screen.width*0.24f*(31f/512f))	,fullProgressBar);
			if(async.progress>=0.9f)
			{
				GUI.DrawTexture(new Rect(Screen.width-Screen.width*0.495f,Screen.height*0.905f,Screen.width*0.25f*0.97f,Screen.width*0.24f*(31f/512f))	,fullProgressBar);
				
			}
		
	}
	
	
	if(!GameMode)
	{
		// Carousel view: the acceleration image in the middle, cash on the right bar and price on
		// the left.
		GUI.DrawTexture(new Rect((Screen.width-(Screen.width*0.25f))/2,Screen.height*0.04f,Screen.width*0.25f,Screen.width*0.25f*(171f/237f)),accelerationtexture);
		labels.fontSize = System.Convert.ToInt32(Screen.width*0.02f);
		GUI.DrawTexture(new Rect(Screen.width*0.78f, Screen.height*0.028f,Screen.width*0.2f, Screen.width*0.2f*(112f/450f)),scorebar);
		GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.028f,Screen.width*0.2f, Screen.width*0.2f*(104f/446f)),scorebarFlipped);

		GUI.Label(new Rect(Screen.width*0.87f,Screen.height*0.057f,Screen.width*0.1f,Screen.width*0.1f),"$ "+cash.ToString(),labels);
		// Bikes 1 and 2 have price 0 and show Free.
		if(bikeCount>2)
		{
			GUI.Label(new Rect(Screen.width*0.12f,Screen.height*0.057f,Screen.width*0.1f,Screen.width*0.1f),"$ "+price.ToString(),labels);
		}
		else
		{
			GUI.Label(new Rect(Screen.width*0.12f,Screen.height*0.057f,Screen.width*0.1f,Screen.width*0.1f),"Free ",labels);
		}




		if(backAvailable)
		{
			// In stage 0 the back arrow is usable except on bike 2, in stage 1 always, in stage 2
			// never.
			if(showTutorial==0 && bikeCount!=2)
			{
				GUI.enabled=true;
			}
			else if(showTutorial==1)
			{
				GUI.enabled=true;
				
			}

			else
			{
				GUI.enabled=false;	
			}
			if(GUI.Button(backRect,"", backBtn))
			{
				// Steps back one bike; on bike 1 nothing changes, and backAvailable already hides
				// the arrow there.
				if(bikeCount==1)
				{
				
					
				}
				else if (bikeCount == 2)
				{
					bikeCount=1;
				}
				else if (bikeCount==3)
				{
					bikeCount=2;
				}
				else if (bikeCount==4)
				{
					bikeCount=3;
				}
				else if (bikeCount==5)
				{
					bikeCount =4;
				}
				else if (bikeCount==6)
				{
					bikeCount = 5;
				}
				else if (bikeCount==7)
				{
					bikeCount = 6;
				}
				else if(bikeCount==8)
				{
					bikeCount = 7;
				}
				else if(bikeCount==9)
				{
					bikeCount = 8;
				}
				else if(bikeCount==10)
				{
					bikeCount=9;
				}
			

				
			}
			
		}
	
		if(nextAvailable && GUI.Button(nextRect,"",nextBtn))
		{
			// In stage 0 the first Next press retargets the tutorial hand: it turns 180 degrees,
			// moves to 7% across and bobs between 10% and 25% of height.
			if(showTutorial==0)
			{
				handRect= new Rect(Screen.width*0.85f,Screen.height*0.5f,Screen.width*0.06f,Screen.width*0.06f*(336f/210f));
				angle=180f;
				positionHand.x= Screen.width*0.07f;
				lowerRange = Screen.height*0.1f;
				upperRange=Screen.height*0.25f;
			}
			if(bikeCount==1)
			{
				bikeCount=2;
			}
			else if (bikeCount==2)
			{
				bikeCount=3;
			}
			else if (bikeCount==3)
			{
				bikeCount=4;
			}
			
			else if (bikeCount==4)
			{
				
				bikeCount=5;
			}

			else if (bikeCount==5)
			{
				
				bikeCount =6;
			}
			else if (bikeCount==6)
			{
				
				bikeCount = 7;
			}
			else if (bikeCount==7)
			{
				bikeCount = 8;
			}
			else if(bikeCount==8)
			{
				bikeCount = 9;
			}
			else if(bikeCount==9)
			{
				bikeCount = 10;
			}
			else if(bikeCount==10)
			{
				
				
			}
		}
		
		
		
		// The Play or Buy button is enabled in stage 0 only on bike 2 and always in stage 1.
		if(showTutorial==0 && bikeCount==2)
		{
			GUI.enabled=true;
		}
		else if(showTutorial==1)
		{
			GUI.enabled =true;
		}

		else
		{
			GUI.enabled =false;
		}

		if(playmode)
		{
			
			
			if(GUI.Button(playBtn,"",play))
			{
				
				// In the tutorial, Play swaps to the white hand and moves its bob range to 50 to
				// 70% of height.
				if(showTutorial==0)
				{
					hand=whiteHand;
					angle=10f;
					positionHand.x=Screen.width*0.8f;
					positionHand.y=Screen.height*0.7f;
					lowerRange = Screen.height*0.5f;
					upperRange=Screen.height*0.7f;
				}
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(clickSound);
				}
				// Opens the mode overlay; the race itself starts only when a mode is picked.
				GameMode =true;
				
				
			}
		}
		else
		{
			// With too little cash a locked button is shown that does nothing; at most one of the
			// two buttons is drawn per frame.
			if(cash<price && GUI.Button(buyRect,"",buyLock))
			{
				
			}
			
			if(cash>=price && GUI.Button(buyRect, "", buy))
			{
				if(cash>=price)
				{

					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						bgMusic.audio.PlayOneShot(purchaseSound);
					}
					
					RaycastHit hit;
					hit=new RaycastHit();
					// Finds the bike in view by casting up to 10 units left from the camera. The
					// unlock key is the name of the bike object that was hit; while the camera is
					// still easing and the ray meets no bike or another one, nothing is bought.
					if(Physics.Raycast (myself.position,Vector3.left,out hit, 10) && hit.collider.gameObject.name=="bike"+bikeCount)
					{
						print(hit.collider.gameObject.name);
						// Only the key matching the hit name is written; since the name must equal
						// "bike" plus bikeCount, this writes bikeN for the selected bike.
						if(hit.collider.gameObject.name=="bike2")
						{
							PlayerPrefs.SetString("bike2","true");
						}
						if(hit.collider.gameObject.name=="bike3")
						{
							PlayerPrefs.SetString("bike3","true");
						}
						if(hit.collider.gameObject.name=="bike4")
						{
							PlayerPrefs.SetString("bike4","true");
						}
						if(hit.collider.gameObject.name=="bike5")
						{
							PlayerPrefs.SetString("bike5","true");
						}
						if(hit.collider.gameObject.name=="bike6")
						{
							PlayerPrefs.SetString("bike6","true");
						}
						if(hit.collider.gameObject.name=="bike7")
						{
							PlayerPrefs.SetString("bike7","true");
						}
						if(hit.collider.gameObject.name=="bike8")
						{
							PlayerPrefs.SetString("bike8","true");
						}
						if(hit.collider.gameObject.name=="bike9")
						{
							PlayerPrefs.SetString("bike9","true");
						}
						if(hit.collider.gameObject.name=="bike10")
						{
							PlayerPrefs.SetString("bike10","true");
						}
					// Cash is deducted only after the raycast confirms the bike and its flag is
					// written; Save writes both to storage together.
					cash = cash - price;
					PlayerPrefs.SetInt("cash",cash);
					PlayerPrefs.Save();
					}
				}
				
				
			}
		}
		
		// Returning to the main menu is disabled in stage 0 and enabled in stage 1; in stage 2 it
		// keeps the state left by the Play or Buy block.
		if(showTutorial==0)
		{
			GUI.enabled =false;
		}
		else if(showTutorial==1)
		{
			GUI.enabled =true;
		}
		if(GUI.Button(backBtnRect, "", back))
		{
			if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				audio.PlayOneShot(clickSound);
			}
			backToMode=false;
			Application.LoadLevel("mainMenu3");
		}
		
	}
	
	// RotateAroundPivot changes GUI.matrix for the rest of this OnGUI call, which is why the hand
	// is drawn last. Stage 0 turns it by angle around the screen centre; it disappears once a
	// level starts loading.
	if(showTutorial==0 && !loadingbar)
	{
		

		GUIUtility.RotateAroundPivot(angle,new Vector2(Screen.width/2,Screen.height/2));
		GUI.DrawTexture(new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*(336f/210f)),hand);
	}

	// Stage 2 places the hand at mid-width, sets its starting height to 20% above the top edge
	// only once (setonce), and bobs it between -20% and -10% of height.
	if(showTutorial==2)
	{
		hand=whiteHand;
		
		GUIUtility.RotateAroundPivot(angle,new Vector2(Screen.width/2,Screen.height/2));
		angle =-125;
		if(setonce)
		{
			positionHand.y=-Screen.height*0.2f;
			setonce=false;
		}
		positionHand.x= Screen.width*0.5f;
		lowerRange = -Screen.height*0.2f;
		upperRange=-Screen.height*0.1f;
		GUI.DrawTexture(new Rect(positionHand.x,positionHand.y,Screen.width*0.06f,Screen.width*0.06f*(336f/210f)),hand);

	}
}
}
