/*
 * Runs the player's biker in endless mode: touch and GUI input become attacks and stunts, stamina
 * is spent and shown, hits from opponents are counted, and crash, recovery and death are handled.
 * Start resets state, reads PlayerPrefs, lays out the on-screen button rects, sets the animation
 * layers and applies the rider and bike textures. On device, FixedUpdate turns touches into
 * one-shot request flags, and Update consumes them to spend stamina and play the punch, kick,
 * race, boost or stunt animations. OnCollisionEnter adds up opponent hits in attackCount to choose
 * between a wobble, a recoverable crash and death, and a hurdle kills at once through a ragdoll.
 * Callbacks scheduled with Invoke (setter, punchOn, attackOn, stuntOn, unstablebike, crashOn,
 * gameover) re-arm the guard flags after fixed delays, so timing decides when the next action is
 * allowed. The class also writes static state on opponentMovement, tutorialScript, TrafficManager
 * and scoreOnAttack.
 */
using UnityEngine;
using System;
using System.Text;
public class endlessTallguyControl:MonoBehaviour
{		
	/// <summary>
	/// ragdoll is switched on at a hurdle crash, and ragdoll_rigid is the body the camera is
	/// retargeted to and pushed forward.
	/// </summary>
	public Transform ragdoll;
	public Transform ragdoll_rigid;
	/// <summary>
	/// The z position of timefinish minus the player's z gives distance on level 1 and
	/// triggerDistance on level 0.
	/// </summary>
	public Transform timefinish;	
	/// <summary>
	/// The nitro effects are shown while boostbool is set, and hidden during stunts and at a hurdle
	/// crash.
	/// </summary>
	public Transform nitroLeft;
	public Transform nitroRight;
	/// <summary>
	/// Stamina bar frames: staminaTexture steps one frame down and AddingstaminaTexture one frame
	/// up, matching on the asset name of the current bar texture.
	/// </summary>
	public Texture2D stamina16;
	public Texture2D stamina15;
	
	
	public Texture2D stamina14;
	public Texture2D stamina13;
	public Texture2D stamina12;
	public Texture2D stamina11;
	public Texture2D stamina10;
	public Texture2D stamina9;
	public Texture2D stamina8;
	public Texture2D stamina7;
	public Texture2D stamina6;
	public Texture2D stamina5;
	public Texture2D stamina4;
	public Texture2D stamina3;
	public Texture2D stamina2;
	public Texture2D stamina1;
	/// <summary>
	/// At a survivable crash both targets get their z realigned with the player.
	/// </summary>
	public Transform rightTarget;
	public Transform leftTarget;
	public Texture purchase;	
	public Texture notEnoughCash;
	public Texture buyIt;
	public Transform shadow;
	public static AudioSource audioSource;
	public static bool playAnimationOnce = false;
	public static bool lifeEnd = false;
	public static bool hitOnce = false;
	public bool skipClicked=false;
	/// <summary>
	/// Cycles 1 to 4 to choose which stunt animation plays next.
	/// </summary>
	private int stuntCount = 0;
	public Transform scorePopup;
	public static int cash;
	public static int score;
	public Transform player;	
	public static float speed;
	public static float triggerDistance;
	public static bool scoreOnce;
	public static float distance;
	
	public AudioClip driveclip;
	public GameObject raceSound;
	/// <summary>
	/// Total opponent hits. 3 and 6 cause a recoverable crash, 9 or more cause death, and the
	/// lifeBar step in FixedUpdate rounds it down.
	/// </summary>
	public static int attackCount;
	public AnimationClip race;
	public AnimationClip idle;
	public AnimationClip kick;
	public AnimationClip punch;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip boost;
	public AnimationClip oneWheeling;
	public AnimationClip unstable;
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	public AnimationClip stunt1;
	/// <summary>
	/// Hits since the last recovery; crashOn resets it to 0, which is what lets the lifeBar
	/// rounding run.
	/// </summary>
	public int counter=0;
	public WheelCollider rearWheel1;	
	/// <summary>
	/// Button and touch areas computed from the screen size in Start. The punch and kick rects grow
	/// while held and shrink back on release.
	/// </summary>
	private Rect stuntRect;
	private Rect stuntBtnRect;
	private Rect rightPunchRect;
	private Rect rightKickRect;
	private Rect rightKickBtnRect;
	private Rect skipRect;
	private Rect staminaRect;
	public bool stuntbool;
	/// <summary>
	/// Lets only one hit or death sound play per collision episode. unstablebike and crashOn re-arm
	/// it.
	/// </summary>
	private bool audioplayOnce;
	/// <summary>
	/// Debounces kick and punch: cleared on the first press and set again by setter one second
	/// later.
	/// </summary>
	private bool attackOnce;
	/// <summary>
	/// Request flags set by touches or editor buttons and consumed once by Update.
	/// </summary>
	private bool leftPunchbool;
	private bool leftAttackbool;
	private bool flyoverStart;
	private bool stuntOnce;
	private bool punchOnce;
	public AudioClip surviveSound;
	public AudioClip deathSound;
	public AudioClip kickSound;
	public AudioClip hitSound;
	public AudioClip hitgrunt;
	public AudioClip grunt;
	private bool cameraScripton;
	private bool isStunting;
	private bool stuntScore;
	/// <summary>
	/// Countdown for the blinking empty stamina bar. It restarts at 2 and toggles at 1.5, so the
	/// colour flips every half second.
	/// </summary>
	private float myTimer = 2f;
	private bool staminaGreen = true;
	public static bool rivalOnLeft;
    
	public static bool rivalOnRight;
	public static bool isdead;
	public static bool startGame;
	public Transform raycastpunch;
	public Transform raycastkick;
	public GUIStyle stuntstyle;
	public GUIStyle punchstyle;
	public GUIStyle kickstyle;
	public GUIStyle skipstyle;
	public  bool isAttacking = false;
	public bool crash = false;
	public bool oneWheel = false;
	private endlessmodeGraphics script;
	private int levels;
	public static bool timeover = false;	
	/// <summary>
	/// Makes each collision episode count as one hit until unstablebike or crashOn sets it back to
	/// true.
	/// </summary>
	private bool countonce;
	/// <summary>
	/// When set, the next Update adds one stamina unit and clears it.
	/// </summary>
	public bool staminaBarCollision;
	/// <summary>
	/// Stamina units. Each punch or kick costs one and needs at least one.
	/// </summary>
	public static int staminaBarCounter;
	public static bool emptyStamina;
	public bool boostbool;
	private bool collideOnce;
	/// <summary>
	/// Read from the "show" pref. At 0, each input only works at one tutorial step, held in
	/// translate.tilt, and tutorialScript is driven from here.
	/// </summary>
	private int showTutorial;
	public bool lifeBar;
	private string biker = null;
	private string bike = null;
	public static bool makestaminaempty = false;
	private bool insufficientCash=false;
	private bool showStatus=false;
	private bool showPurchase=false;
	private bool playOnce=false;
	/// <summary>
	/// While true, the race and boost animations are held back so the wobble can finish.
	/// </summary>
	private bool unstability=false;
	/// <summary>
	/// Copied from the colliding opponent's isAttacking component field, and decides whether a hit
	/// counts.
	/// </summary>
	private bool oppoattack=false;

	
	/// <summary>
	/// Invoked 1.5 s after Start. A nonzero SoundOff pref pauses and disables both this audio
	/// source and raceSound's.
	/// </summary>
	void soundOn(){		
	  if(PlayerPrefs.GetInt("SoundOff")==0){	
			 audioSource=(AudioSource)GetComponent(typeof(AudioSource));
			audio.playOnAwake=true;
			audio.Play();
			audio.enabled=true;
			raceSound.audio.enabled=true;
		}else{
			audio.Pause();
			audio.enabled=false;
			raceSound.audio.enabled=false;
	  }
	}
	/// <summary>
	/// Each value set here is reset per scene load, including the static fields other scripts may
	/// have left set.
	/// </summary>
	void Start ()
	{
		showTutorial=PlayerPrefs.GetInt("show");
		lifeBar=false;
		collideOnce=true;		
		playAnimationOnce=true;
		script = GameObject.Find("graphics").GetComponent<endlessmodeGraphics>();
		boostbool=false;	
		this.staminaBarCollision=false;
		countonce=true;
		counter=0;
		attackCount=0;
	  levels = PlayerPrefs.GetInt("levels");
	  timeover=false;
	  lifeEnd=false;
		// The screen stays on during a race with no touches.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		skipClicked=false;
		startGame=false;		
		stuntCount=0;
		isAttacking=false;
		crash=false;
		isdead=false;
		attackOnce=true;         
        punchOnce=true;
		stuntOnce=true;
		hitOnce=true;		
		score = 0;
		cash = 0;
		// Touch area over the stamina bar, 45/464 of 80% of the screen width. For example, 1280 px
		// wide gives about 99 px.
		staminaRect=new Rect(0,Screen.height*0.2f,Screen.width*0.8f*45f/464f,Screen.height*.5f);
		cash=PlayerPrefs.GetInt("cash");
		// score is the balance that skip (100) and the purchase check (1000) test, and that stunts
		// add to.
		score=PlayerPrefs.GetInt("cash");
		speed = 1000f;
		audioplayOnce=true;
		stuntRect= new Rect (Screen.width*0.022f,Screen.height*0.4f,Screen.width*0.15f,Screen.width*0.15f);
		stuntBtnRect= new Rect (Screen.width*0.022f,Screen.height*0.4f,Screen.width*0.15f,Screen.width*0.14f);		
		rightKickRect=new Rect(Screen.width-Screen.width*0.14f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		rightPunchRect=new Rect(Screen.width*0f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		// Centred vertically with a 365:59 aspect. At 1280 px wide it is 384 by about 62 px.
		skipRect=new Rect(Screen.width*0.62f,(Screen.height-Screen.width*0.3f*59f/365f)/2f,Screen.width*0.3f,Screen.width*0.3f*59f/365f);
		stuntScore=true;
		
		//Animation Layers
		player.animation[idle.name].layer = 0;
		player.animation[race.name].layer = 1;
		player.animation[kick.name].layer = 2;
		player.animation[punch.name].layer = 3;
		player.animation[death.name].layer = 4;
		player.animation[survive.name].layer = 5;
		player.animation[boost.name].layer = 6;
		player.animation.Play("idle", PlayMode.StopAll);
		Invoke("soundOn",1.5f);
		
		// Biker and Bike customisation		
		biker = PlayerPrefs.GetString("bikerMesh");
		bike = PlayerPrefs.GetString("bikeMesh");
		
	
		//Set Texture2D
		player.FindChild("biker-v3").transform.renderer.material.mainTexture= Resources.Load(biker) as Texture;
		player.FindChild("bike_crb").transform.renderer.material.mainTexture = Resources.Load(bike)as Texture;
			
		// Speed 2 halves the punch and kick clip durations, which fits inside the one-second
		// re-arm delay.
		player.animation[punch.name].speed=2f;
		player.animation[kick.name].speed=2f;
		
		
	}
	
	// All changing player control is done in FixedUpdate()
	void FixedUpdate()
	{
		// With no hits since recovery, rounds attackCount down to a multiple of 3 below 9. For
		// example 5 becomes 3, 8 becomes 6 and 2 becomes 0, while 3, 6 and 9 or more stay as they
		// are.
		if(lifeBar){
			if(counter == 0 && attackCount<3)
			{            				
				attackCount=0;				          
			}
			else if(counter==0 && attackCount>3 && attackCount<6)
			{	
				attackCount=3;				
			}
			else if(counter==0 && attackCount>6 && attackCount<9)
			{
				attackCount=6;			  					
			}
			lifeBar=false;
		}
		// Level 0 counts distance upward from a fixed offset plus the player's z. Level 1 counts
		// down the remaining distance to timefinish. Both freeze once crashed or dead.
		if(levels==0){
			if(startGame && !crash && !isdead){
				distance = 1016+player.position.z;	
				 triggerDistance = timefinish.position.z - player.position.z;      	
			
			}
		}else if(levels==1){
			if(startGame && !crash && !isdead){
				distance = timefinish.position.z - player.position.z;			
			}
		
		}
		// Cleared every physics step during a crash so the bike stays still through the survive
		// animation.
		if(crash){
			player.rigidbody.velocity=Vector3.zero;
			player.rigidbody.angularVelocity=Vector3.zero;
			
		}
		
	//Return fixedupdate if editor

		if(Application.isEditor){
		
		}else{
		if(handleArrow.start){
			startGame=true;
			
		}
        if (startGame && !isdead && !crash){
        
			// Start from the first touch until the last touch
			for(int i = 0; i < Input.touchCount; i ++)
			{	
				Touch touch = Input.GetTouch( i );
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				{   
					// Touch y starts at the bottom and GUI rects start at the top, so y is
					// flipped. On a 720 px screen a touch at y 100 becomes 620.
					Vector2 touchPos=new Vector2(touch.position.x,Screen.height-touch.position.y);
					if(rightPunchRect.Contains(touchPos))
					{ 
						
						// During the tutorial, punching is only accepted at step 17.
						if(showTutorial==1 || (showTutorial==0 && player.root.GetComponent<translate>().tilt==17)){
							// The rect grows while it is held, so a finger sliding slightly off
							// still counts. The else branch below shrinks it back.
							rightPunchRect=new Rect(Screen.width*0f,Screen.height-Screen.width*0.15f,Screen.width*0.16f,Screen.width*0.16f);
							// A held finger fires one punch; setter re-enables both punch and kick
							// after a second.
							if(punchOnce){
							leftPunchbool=true;
							punchOnce=false;
							Invoke("setter",1f);
							}
						}
					}else{
						rightPunchRect=new Rect(Screen.width*0f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
					}
					//Empty Stamina
					if(staminaRect.Contains(touchPos)){
						if(showTutorial==1 || (showTutorial==0 && player.root.GetComponent<translate>().tilt==3))
					{
						
						// Moves the tutorial on to step 10 and resumes demo play.
						if(showTutorial==0){
							transform.root.GetComponent<translate>().tilt=10;
							tutorialScript.demoMode="play";
							tutorialScript.changeOnce=false;
						}
						emptyStamina=true;
						showPurchase=false;
						// Picks which message to show: with a score of 950, insufficientCash and
						// showStatus become true and OnGUI draws the not-enough-cash texture.
						if(score>=1000){
							insufficientCash=false;
						}
						else if(score<1000){
							insufficientCash=true;
							showStatus=true;
						}
					}
					
					}
					if(rightKickRect.Contains(touchPos))
					{ 
						
						// During the tutorial, kicking is only accepted at step 11.
						if(showTutorial==1 || (showTutorial==0 && player.root.GetComponent<translate>().tilt==11)){
							rightKickRect=new Rect(Screen.width-Screen.width*0.15f,Screen.height-Screen.width*0.15f,Screen.width*0.16f,Screen.width*0.16f);
							if(attackOnce){
							leftAttackbool=true;	
                            attackOnce=false;		
							Invoke("setter",1f);							
							}
						}
					}else{
			         rightKickRect=new Rect(Screen.width-Screen.width*0.14f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
			        
		         	}	 				                        				 
					 	
				}
								
				else
				 {//# ENDED #//
					rightKickRect=new Rect(Screen.width-Screen.width*0.14f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
			        rightPunchRect=new Rect((Screen.width*0f),Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
					stuntRect= new Rect (Screen.width*0.022f,Screen.height*0.4f,Screen.width*0.15f,Screen.width*0.15f);
					stuntbool=false;
					leftPunchbool=false;
					leftAttackbool=false;                  		
				}
			}  
			   }
		  }	
		}
	
     /// <summary>
     /// Invoked one second after a punch or kick press, and re-arms both.
     /// </summary>
     private void setter(){
		attackOnce=true;
		punchOnce=true;
		
	}
	
	//function for stamina texture animation on idle
     
	 private void toggleStaminaColor()
	{
		if (staminaGreen == true)
		{
			
			staminaGreen=false;
			
		}
		else
		{
			
			staminaGreen=true;
			
		}
		
	}	
	/// <summary>
	/// In the tutorial, race sound follows the demo mode: on in play, and off in pause except at
	/// steps 12 and 10.
	/// </summary>
	void Update(){
		if(showTutorial==0){
			if(tutorialScript.demoMode=="play"){
			if (PlayerPrefs.GetInt("SoundOff") == 0)
			{
				
				raceSound.audio.enabled=true;
			}
				
			}else if(tutorialScript.demoMode=="pause" && player.root.GetComponent<translate>().tilt!=12 && player.root.GetComponent<translate>().tilt!=10)
			{
					    
						
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							
							raceSound.audio.enabled=false;
						}
					}
					// Only checked in the tutorial. It drains stamina to zero and shows the first
					// frame.
					if(makestaminaempty){
					 staminaBarCounter=0;
					 script.staminaBar=stamina1;
					makestaminaempty=false;
				}
			}
			// The counter and MAX_HEALTH are raised together, capped at INITIAL_HEALTH.
			if(this.staminaBarCollision){
				if(staminaBarCounter<endlessmodeGraphics.INITIAL_HEALTH)
				{
					
					staminaBarCounter++;
						endlessmodeGraphics.MAX_HEALTH++;
				}	
				this.staminaBarCollision=false;
			}
			
					// With no stamina, the bar background alternates between green and red every
					// half second and is reloaded from Resources each frame.
					if(staminaBarCounter==0){
					myTimer = myTimer - Time.deltaTime;
					 if (myTimer <= 1.5f)
						{
							toggleStaminaColor();
							myTimer = 2f;	
						}
					if (staminaGreen == true)
					{ 
						script.staminaBar = Resources.Load<Texture2D>("staminabr-Green_BG");
						
					}
					else
					{
						script.staminaBar = Resources.Load<Texture2D>("staminabr-red_BG");
					}
				}
			
			
			if(timeover){
			raceSound.SetActive(false);
		}
		// The race or boost loop only plays when no attack, wobble, stunt, crash, timeout or
		// opponentMovement animation is running.
		if(!isAttacking && startGame && !crash && !isdead && !unstability && !isStunting && !timeover && !player.GetComponent<opponentMovement>().playingAnim)
		{
			
			if(!boostbool){
				if(showTutorial==1){
					player.animation.Play(race.name, PlayMode.StopAll);
				}else if(showTutorial==0){
					// In the tutorial the race clip plays once and only while the demo is in play.
					player.animation[race.name].wrapMode=WrapMode.Once;
					if(tutorialScript.demoMode.Equals("play")){
						player.animation.Play(race.name, PlayMode.StopAll);
					}
					
				}
				// Pitch 1.2 for normal riding and 1.45 for boost makes the engine sound change
				// with speed.
				audio.Pause();
				raceSound.SetActive(true);
				raceSound.audio.pitch=1.2f;
				
			}else if(boostbool){
				player.animation.Play(boost.name, PlayMode.StopAll);
				nitroLeft.gameObject.SetActive(true);
				nitroRight.gameObject.SetActive(true);
				raceSound.audio.pitch=1.45f;
			}	
		
		}
		if (startGame && !isdead && !crash){
		if(leftPunchbool)
		{
			// Each punch costs one stamina unit, and isAttacking stays true until punchOn runs a
			// second later. With no stamina the purchase prompt is shown instead, and any pending
			// hide is cancelled first.
			if(staminaBarCounter>0)
			{
				staminaBarCounter--;
				endlessmodeGraphics.MAX_HEALTH--;
				
				isAttacking = true;	
				audio.PlayOneShot(kickSound);
				audio.PlayOneShot(grunt);							
				player.animation.Play(punch.name,PlayMode.StopAll);	
				Invoke("punchOn", 1);								
			}else if(staminaBarCounter==0){
				showPurchase=true;
				CancelInvoke("purchasing");
			}			
			leftPunchbool= false;
		}
		
		// Same flow as the punch, but attackOn is what clears it.
		if(leftAttackbool)
		{
			if(staminaBarCounter>0)
			{
				staminaBarCounter--;
				endlessmodeGraphics.MAX_HEALTH--;
				
				isAttacking = true;			
				audio.PlayOneShot(kickSound);
				audio.PlayOneShot(grunt);													
				player.animation.Play(kick.name,PlayMode.StopAll);
				
				Invoke("attackOn", 1f);								
			}else if(staminaBarCounter==0){
				showPurchase=true;
				CancelInvoke("purchasing");
			}
			
			leftAttackbool= false;
		}
		// Each stunt request plays the next of four clips and blocks other animations until
		// stuntOn, scheduled for the clip's length. After the fourth, stuntCount goes to 5 and
		// wraps to 1.
		if(stuntbool)
		{
			if(boostbool)
			{
				nitroLeft.gameObject.SetActive(false);
				nitroRight.gameObject.SetActive(false);
			}
			isStunting=true;
			stuntCount++;
			if(stuntCount>=5){
				stuntCount=1;
			}
			
			if(stuntCount==1){
				player.animation.Play(oneWheeling.name,PlayMode.StopAll);
				Invoke("stuntOn",oneWheeling.length);
			}else
			if(stuntCount==2){
				// To check for patch flip correctness--------------
				if(player.position.y > -5.495418f){
					if(player.position.y < 14.03454f){
						if(player.localScale.x <= -1.5){
							Vector3 tempLocalScale = player.localScale;
							tempLocalScale.x *= (-1);
							player.localScale = tempLocalScale;
						}
					}
				}
				if(player.position.y >= 14.03454){
					if(player.position.y < 17.64518f){
						if(player.localScale.x >= 1.5){
							Vector3 tempLocalScale = player.localScale;
							tempLocalScale.x *= (-1);
							player.localScale = tempLocalScale;
						}
					}
				}
				//---------------------------------------------------
				
				
				player.animation.Play(stunt1.name,PlayMode.StopAll);
				Invoke("stuntOn",stunt1.length);
			}else
			if(stuntCount==3){
				player.animation.Play(stunt2.name,PlayMode.StopAll);
				Invoke("stuntOn",stunt2.length);
			}else
			if(stuntCount==4){
				player.animation.Play(stunt3.name,PlayMode.StopAll);
				Invoke("stuntOn",stunt3.length);
			}
			
			stuntbool= false;
		}
		 }
	}

	/// <summary>
	/// Runs when the stunt clip ends: it restores the nitro, re-arms the stunt, adds 50 to score
	/// and spawns a popup 2 units up and 6 ahead.
	/// </summary>
	void stuntOn(){
		if(boostbool)
			{
				nitroLeft.gameObject.SetActive(true);
				nitroRight.gameObject.SetActive(true);
			}
			isStunting=false;
			stuntOnce=true;
			stuntScore=true;
			score = score + 50;
			scorePopup.GetComponent<TextMesh>().text="+50";
			scorePopup.GetComponent<TextMesh>().color=new Color(253f,246f,0f,255f);
			// The text and colour are set on the source object before Instantiate, so the spawned
			// copy shows them.
			Instantiate(scorePopup,player.position+new Vector3(0,2f,6f),Quaternion.identity);
	}
	
	/// <summary>
	/// Moves the bar up one frame; for example "stamina (5)" becomes stamina6. At "stamina (14)",
	/// or for any name not listed, the bar is left unchanged.
	/// </summary>
	void AddingstaminaTexture()
	{	
		if(script.staminaBar.name.Equals("stamina (14)"))		
		{	
		
		}else if(script.staminaBar.name.Equals("stamina (13)"))
		{	
			script.staminaBar = stamina14;
		}else if(script.staminaBar.name.Equals("stamina (12)"))
		{	
		
			script.staminaBar = stamina13;
		}else if(script.staminaBar.name.Equals("stamina (11)"))
		{	
		
			script.staminaBar = stamina12;
		}else if(script.staminaBar.name.Equals("stamina (10)"))
		{	
			
			script.staminaBar = stamina11;
		}else if(script.staminaBar.name.Equals("stamina (9)"))
		{	
		
			script.staminaBar = stamina10;
		}else if(script.staminaBar.name.Equals("stamina (8)"))
		{	
			
			script.staminaBar = stamina9;
		}
		else if(script.staminaBar.name.Equals("stamina (7)"))
		{	
			
			script.staminaBar = stamina8;
		}
		 else if(script.staminaBar.name.Equals("stamina (6)"))
		{	
		
			script.staminaBar = stamina7;
		}
		else if(script.staminaBar.name.Equals("stamina (5)"))
		{	
			
			script.staminaBar = stamina6;
		}
		else if(script.staminaBar.name.Equals("stamina (4)"))
		{	
			
			script.staminaBar = stamina5;
		}
		else if(script.staminaBar.name.Equals("stamina (3)"))
		{	
			
			script.staminaBar = stamina4;
		}
		else if(script.staminaBar.name.Equals("stamina (2)"))
		{	
		
			script.staminaBar = stamina3;
		}
		else if(script.staminaBar.name.Equals("stamina (1)"))
		{	
			
			script.staminaBar = stamina2;
		}
	}
	
	/// <summary>
	/// Ends a punch: it re-arms the attack, hit and scoring flags so the next hit on an opponent
	/// can score, and moves the tutorial to step 13.
	/// </summary>
	void punchOn()
	{	
		scoreOnce=true;
		hitOnce=true;
		isAttacking=false;
		punchOnce=true;
		scoreOnAttack.opponentCrashedonce=true;
		playAnimationOnce=true;
		if(showTutorial==0){
			player.root.GetComponent<translate>().tilt=13;
		}
	}
	
	/// <summary>
	/// Ends a kick. In the tutorial it also empties stamina and moves to step 3, so the next
	/// tutorial action is touching the stamina bar.
	/// </summary>
	void attackOn()
	{	
		scoreOnce=true;
		hitOnce=true;
		isAttacking=false;		
		scoreOnAttack.opponentCrashedonce=true;
		attackOnce=true;
		playAnimationOnce=true;
		if(showTutorial==0){
			tutorialScript.showTexture=true;
			tutorialScript.showleft=true;
			transform.root.GetComponent<translate>().tilt=3;
			staminaBarCounter=0;
			endlessmodeGraphics.MAX_HEALTH=0;
		}
	}
	
	/// <summary>
	/// Invoked after the purchase prompt is drawn, and hides it.
	/// </summary>
	void purchasing(){
	showPurchase=false;
	}
	/// <summary>
	/// Invoked after the not-enough-cash message is drawn, and hides it.
	/// </summary>
	void disableInsufficient(){
	showStatus=false;
	}
	/// <summary>
	/// Drawing only happens while alive in "Idle" game mode, so gameover setting "GameOver" removes
	/// the buttons.
	/// </summary>
	void OnGUI(){
	
	
		if(startGame && !crash && !isdead && endlessmodeGraphics.gameMode == "Idle")
		{
			if(staminaBarCounter==0){
			
			if(insufficientCash && showStatus){
					// Invoke is called again on every OnGUI pass while the message shows, and the
					// earliest pending call hides it about a second after it appears.
					GUI.DrawTexture(new Rect(Screen.width*0.08f,Screen.height*0.25f,Screen.width*0.1f,Screen.width*0.1f*123f/301f),notEnoughCash);
					Invoke("disableInsufficient",1f);
			}else if(!insufficientCash ){
					GUI.DrawTexture(new Rect(Screen.width*0.08f,Screen.height*0.25f,Screen.width*0.1f,Screen.width*0.1f*124f/353f),buyIt);	
			}
			
			if(showPurchase){
				GUI.DrawTexture(new Rect((Screen.width-Screen.width*0.3f)/2f,Screen.height*0.25f,Screen.width*0.3f,Screen.width*0.3f*94f/512f),purchase);
				Invoke("purchasing",1f);
				}
			}
			// A disabled GUI is still drawn but ignores clicks. In the tutorial each button only
			// responds at its own step.
			if(showTutorial==0 && player.root.GetComponent<translate>().tilt==17){
				GUI.enabled=true;
			}else if(showTutorial==1){
				GUI.enabled=true;
			}else{
				GUI.enabled=false;
			}
					if(GUI.Button(rightPunchRect,"",punchstyle))
					     {
							 if(showTutorial==0){
							tutorialScript.demoMode="play";
						 }
							
					     	// Only in the editor does the button request the punch. On device the
					     	// touch loop in FixedUpdate does that.
					     	if(Application.isEditor)
						 {
						 leftPunchbool=true;
							 
						 }
					     }
					
					if(showTutorial==0 && player.root.GetComponent<translate>().tilt==11){
						GUI.enabled=true;
					}else if(showTutorial==1){
						GUI.enabled=true;
					}else{
						GUI.enabled=false;
					}
					if(GUI.Button(rightKickRect,"",kickstyle))
					     {
							 if(showTutorial==0){
							tutorialScript.demoMode="play";
						 }		
					     	if(Application.isEditor)
						 {
						 // The editor kick also sets isAttacking at once, so an opponent hit in
						 // the same frame won't count.
						 leftAttackbool=true;
						 isAttacking=true;
							 
						 }
				
					     }
					 
		 }
		 
			// Skip is offered while crashed but alive, and only with a score of at least 100,
			// which it costs. It recovers at once and cancels the pending shadow and crashOn calls
			// so they can't fire again later.
			if(startGame && crash && !isdead && endlessmodeGraphics.gameMode == "Idle" && score>=100)
			{	
			if(GUI.Button(skipRect,"",skipstyle))
			     {
				 	skipClicked=true;
					opponentMovement.skip=true;
					opponentMovement.rightskip=true;
			     	crashOn();
					shadowsOff();			
					CancelInvoke("shadowsOn");
					CancelInvoke("shadowsOff");
					CancelInvoke("crashOn");
					score=score-100;					
			     }
			}
	}
	
	void skipp(){
		skipClicked=false;
	}
	/// <summary>
	/// Invoked when the wobble clip ends, and re-arms hit counting and the hit sound.
	/// </summary>
	void unstablebike(){
	unstability=false;
	audioplayOnce=true;
	countonce=true;	
	}
	
	/// <summary>
	/// Collisions are classified by object name and tag, and only hits where the opponent is
	/// attacking and the player is not count.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{	
		if(col.gameObject.name.Contains("Fatguy"))
		{
			oppoattack=col.transform.GetComponent<controls>().isAttacking;	
			
		}
		if(col.gameObject.name.Contains("Tallguys"))
		{
			oppoattack=col.transform.GetComponent<Opponentendless>().isAttacking;		
			
		}

				if(col.gameObject.tag=="attack" || col.gameObject.tag=="Opponent")
		{	
			
		if(!isAttacking  && oppoattack  && !crash && !isdead)
		{
			// One increment per episode. The first counted hit takes attackCount from 0 to 1 and
			// causes a wobble, and the third reaches 3 and causes a crash.
			if(countonce)
			{
				attackCount++;
				counter++;
				countonce=false;		
			}	
			
			// Nine or more hits are fatal. A chance is lost only at exactly 9, and gameover runs
			// after the death clip.
			if(attackCount>= 9)
			{	
				if(attackCount==9){
				script.chances=script.chances-1;
				}
				isdead = true;
				crash=true;
				lifeEnd=true;
				Invoke("shadowsOn",1f);
				player.animation.Play(death.name,PlayMode.StopAll);
				Invoke("gameover", death.length);
				raceSound.SetActive(false);
				if(audioplayOnce)
				{
					audio.PlayOneShot(deathSound);					
					audioplayOnce = false;
				}		
			}
			
			// Recoverable crash: it costs a chance, pauses traffic, shows shadows from 1 s to 4.2
			// s, freezes the bike, plays survive and calls crashOn when that ends.
			if(attackCount== 3 || attackCount== 6 || attackCount==12)
			{ 
				script.chances=script.chances-1;
				
				crash=true;
				TrafficManager.gameStatus=false;
				Invoke("shadowsOn",1f);
				Invoke("shadowsOff",4.2f);
				opponentMovement.playerCrashed=true;
				opponentMovement.rightplayerCrashed=true;
				player.rigidbody.constraints=RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
				 player.animation.Play(survive.name,PlayMode.StopAll);
				 raceSound.SetActive(false);
				if(audioplayOnce)
				{
					audio.PlayOneShot(surviveSound);					
					audioplayOnce=false;
				}
				
				BoxCollider bcTemp = player.GetComponent<BoxCollider>();
				bcTemp.center = new Vector3(0.46f,bcTemp.center.y,bcTemp.center.z);
				
				// Nudges the player one unit back toward the road; an x of 5.6 becomes 4.6 and an
				// x of 0.2 becomes 1.2.
				if(player.position.x >= 5.3f)
				{
					player.position = player.position - new Vector3(1,0,0);
					
				}
				if(player.position.x <= 0.4f)
				{
					player.position = player.position + new Vector3(1,0,0);				
					
				}
				
				leftTarget.position=new Vector3(leftTarget.position.x,leftTarget.position.y,player.position.z);
				rightTarget.position=new Vector3(rightTarget.position.x,rightTarget.position.y,player.position.z);
				Invoke("crashOn", survive.length);
				
		    }
			else if(attackCount!= 3 && attackCount!= 6 && attackCount!= 9 && attackCount!= 10 && !crash)
   			{   	
				unstability=true;
				if(audioplayOnce)
				{					
					audio.PlayOneShot(hitSound);
					audio.PlayOneShot(hitgrunt);				
					audioplayOnce = false;					
				}
				player.animation.Play(unstable.name,PlayMode.StopAll);
				Invoke("unstablebike", unstable.length);
			}
		}
		}
		// A hurdle kills at once, but only the first time, because collideOnce is cleared. Cars
		// remove all constraints so the bike tumbles freely.
		if(col.gameObject.tag.Equals("hurdle")){
			
			if(collideOnce){	
				player.rigidbody.constraints=RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
				if(col.gameObject.name.Contains("Car")){
					player.rigidbody.constraints=RigidbodyConstraints.None;
				}
				if(boostbool){
				 nitroLeft.gameObject.SetActive(false);
				 nitroRight.gameObject.SetActive(false);
				}
				if(audioplayOnce)
				{
					audio.PlayOneShot(deathSound);					
					audioplayOnce=false;
				}
				
				BoxCollider bcTemp = player.GetComponent<BoxCollider>();
				bcTemp.center = new Vector3(0.45f,bcTemp.center.y,bcTemp.center.z);
				bcTemp.size = new Vector3(0.84f,bcTemp.size.y,bcTemp.size.z);
				
				 player.animation.Play(death.name,PlayMode.StopAll);
				 ragdoll.FindChild("biker-v3").transform.renderer.material.mainTexture= Resources.Load(biker) as Texture;
				 // Swaps to the ragdoll with the rider's texture, points the camera at it and
				 // pushes it forward at 80 on z.
				 ragdoll.active=true;
				 ragdoll.position=new Vector3(ragdoll.position.x,ragdoll.position.y+1f,player.position.z);
				 GameObject.Find("Main Camera").GetComponent<MotorCamera>().target=ragdoll_rigid;
				 GameObject.Find("Main Camera").GetComponent<MotorCamera>().player=ragdoll_rigid;
				 ragdoll_rigid.rigidbody.velocity= new Vector3(0,0,80);
				 gameObject.rigidbody.velocity= Vector3.zero;
				 gameObject.rigidbody.angularVelocity= Vector3.zero;
				 
				ragdoll_rigid.rigidbody.AddForce(new Vector3(0,0,80),ForceMode.Force);
				gameObject.rigidbody.AddForce(new Vector3(0,0,80),ForceMode.Force);
				player.FindChild("biker-v3").gameObject.SetActive(false);
				
				// Invoke uses scaled time, so at half speed gameover fires about 6 real seconds
				// later.
				Time.timeScale=0.5f;
				Invoke("gameover",3f);	
				isdead=true;
				lifeEnd=true;
				crash=true;
				raceSound.SetActive(false);
			}
			collideOnce=false;
		}		
	}
	
	void shadowsOn(){
	shadow.gameObject.SetActive(true);
	}
	void shadowsOff(){
	shadow.gameObject.SetActive(false);
	}

     /// <summary>
     /// The "GameOver" mode also stops OnGUI from drawing the controls.
     /// </summary>
     void gameover() 
	{	
		 endlessmodeGraphics.gameMode = "GameOver";
		audio.enabled=false;
		 raceSound.audio.enabled=false;
	}

	/// <summary>
	/// Ends a crash: it restores traffic, the constraints, the race animation and sound, and the
	/// collider centre moved during the crash. Resetting counter lets FixedUpdate's lifeBar step
	/// round attackCount.
	/// </summary>
	void crashOn()
	{
		TrafficManager.gameStatus=true;
		player.rigidbody.constraints=RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
		countonce=true;
		audioplayOnce=true;
		crash=false;
		shadow.gameObject.SetActive(false);
		player.animation.Play(race.name,PlayMode.StopAll);		
		raceSound.SetActive(true);		
		counter=0;	
		BoxCollider bcTemp = player.GetComponent<BoxCollider>();
		bcTemp.center = new Vector3(0.02f,bcTemp.center.y,bcTemp.center.z);
	}
	
	/// <summary>
	/// Moves the bar down one frame; for example "stamina (2)" becomes stamina1. At "stamina (1)",
	/// or for any name not listed, the bar is left unchanged.
	/// </summary>
	void staminaTexture()
	{	
		if(script.staminaBar.name.Equals("stamina (14)"))		
		{	
			script.staminaBar = stamina13;
		}else if(script.staminaBar.name.Equals("stamina (13)"))
		{	
			script.staminaBar = stamina12;
		}else if(script.staminaBar.name.Equals("stamina (12)"))
		{	
			script.staminaBar = stamina11;
		}else if(script.staminaBar.name.Equals("stamina (11)"))
		{	
			script.staminaBar = stamina10;
		}else if(script.staminaBar.name.Equals("stamina (10)"))
		{	
			script.staminaBar = stamina9;
		}else if(script.staminaBar.name.Equals("stamina (9)"))
		{	
			script.staminaBar = stamina8;
		}else if(script.staminaBar.name.Equals("stamina (8)"))
		{	
			script.staminaBar = stamina7;
		}
		else if(script.staminaBar.name.Equals("stamina (7)"))
		{	
			script.staminaBar = stamina6;
		}
		 else if(script.staminaBar.name.Equals("stamina (6)"))
		{	
			script.staminaBar = stamina5;
		}
		else if(script.staminaBar.name.Equals("stamina (5)"))
		{	
			script.staminaBar = stamina4;
		}
		else if(script.staminaBar.name.Equals("stamina (4)"))
		{	
			script.staminaBar = stamina3;
		}
		else if(script.staminaBar.name.Equals("stamina (3)"))
		{	
			script.staminaBar = stamina2;
		}
		else if(script.staminaBar.name.Equals("stamina (2)"))
		{	
			script.staminaBar = stamina1;
		}
	}
}
