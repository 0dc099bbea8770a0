using UnityEngine;

/// <summary>
/// The knockout rider on the heavy bike ("Player" of heavyBikeEnvoirment): punch and kick buttons
/// that cost stamina, hits taken from attacking rivals, hurdles, and the lap end that decides
/// between level complete and game over. graphicsStyle draws the HUD from its statics.
/// </summary>
public class tallguyControls : MonoBehaviour {

	public static bool startGame, isdead, emptyStamina, hitOnce, lapCompletebool, carCrash, lost;
	public static int score, staminaBarCounter, attackCount;
	public static float distance;
	public bool crash, isAttacking;

	public AnimationClip race;
	public AnimationClip kick;
	public AnimationClip punch;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip unstable;
	public AudioClip kickSound;
	public AudioClip hitSound;
	public AudioClip surviveSound;
	public AudioClip deathSound;
	public GUIStyle punchstyle;
	public GUIStyle kickstyle;
	private Rect rightPunchRect;
	private Rect rightKickRect;
	private Transform lapComplete;
	private bool countonce;

	void Start () {
		// The statics outlive the scene, so every race clears them. staminaBarCounter is left
		// alone: translate.Start sets it by bike.
		startGame=false;
		isdead=false;
		emptyStamina=false;
		hitOnce=true;
		lapCompletebool=false;
		carCrash=false;
		lost=false;
		attackCount=0;
		distance=0;
		crash=false;
		isAttacking=false;
		countonce=true;
		// graphicsStyle saves the score as "cash" on every way out, so it carries from level to
		// level and pays for stamina refills.
		score=PlayerPrefs.GetInt("cash");
		if(PlayerPrefs.GetInt("SoundOff")==0)
			audio.enabled=true;
		else
			audio.enabled=false;
		// The same button rects as endlessTallguyControl: punch bottom left, kick bottom right.
		rightPunchRect=new Rect(Screen.width*0f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		rightKickRect=new Rect(Screen.width-Screen.width*0.14f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		// trackInstantiation moves the marker to the level's lap end in its Start, so only the
		// transform is kept here and its position is read later.
		lapComplete=GameObject.Find("lapComplete").transform;
		// Biker and Bike customisation, as endlessTallguyControl does: bikeSelection stores the skins.
		transform.FindChild("biker-v3").renderer.material.mainTexture=Resources.Load(PlayerPrefs.GetString("bikerMesh")) as Texture;
		transform.FindChild("bike_crb").renderer.material.mainTexture=Resources.Load(PlayerPrefs.GetString("bikeMesh")) as Texture;
		animation.Play("idle", PlayMode.StopAll);
	}

	void FixedUpdate () {
		if(handleArrow.start && !startGame){
			startGame=true;
			animation.Play(race.name, PlayMode.StopAll);
		}
		if(startGame && !isdead){
			distance=transform.position.z;
			if(!lapCompletebool && transform.position.z>=lapComplete.position.z){
				// Common stops counting places once this is set, so the place is frozen as the
				// lap ends. Last place loses the knockout; any other place clears the level.
				lapCompletebool=true;
				if(GetComponent<Common>().position==GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp){
					lost=true;
					graphicsStyle.gameMode="GameOver";
				}else{
					graphicsStyle.gameMode="LevelComplete";
				}
			}
		}
	}

	void OnGUI () {
		if(startGame && !crash && !isdead && graphicsStyle.gameMode=="Idle"){
			// The button is drawn first so it shows while an attack runs; a press then waits for
			// attackOn.
			if(GUI.Button(rightPunchRect,"",punchstyle) && !isAttacking){
				strike(punch);
			}
			if(GUI.Button(rightKickRect,"",kickstyle) && !isAttacking){
				strike(kick);
			}
		}
	}

	/// <summary>
	/// A punch or kick costs one stamina point; with the bar empty it asks graphicsStyle for a
	/// refill instead (1000 score).
	/// </summary>
	void strike (AnimationClip clip) {
		if(staminaBarCounter>0){
			staminaBarCounter--;
			graphicsStyle.MAX_HEALTH--;
			isAttacking=true;
			audio.PlayOneShot(kickSound);
			animation.Play(clip.name, PlayMode.StopAll);
			Invoke("attackOn", 1f);
		}else{
			emptyStamina=true;
		}
	}

	/// <summary>
	/// Runs 1 s after a punch or kick. hitOnce lets attacked count the next strike that lands.
	/// </summary>
	void attackOn () {
		isAttacking=false;
		hitOnce=true;
		if(!crash && !isdead)
			animation.Play(race.name, PlayMode.StopAll);
	}

	void unstablebike () {
		countonce=true;
		if(!isAttacking && !crash && !isdead)
			animation.Play(race.name, PlayMode.StopAll);
	}

	/// <summary>
	/// Ends a survivable crash: translate moves the bike again and hits count again. A hurdle hit
	/// during the crash has killed the rider, and then the crash stays.
	/// </summary>
	void crashOn () {
		if(!isdead){
			crash=false;
			countonce=true;
			animation.Play(race.name, PlayMode.StopAll);
		}
	}

	void OnCollisionEnter (Collision col) {
		if(col.gameObject.tag=="Opponent"){
			opponentControl rival=col.gameObject.GetComponent<opponentControl>();
			// countonce lets one contact count one hit; unstablebike or crashOn re-arms it once
			// the wobble or the crash is over.
			if(rival!=null && rival.isAttacking && !isAttacking && !crash && !isdead && countonce){
				attackCount++;
				countonce=false;
				if(attackCount>=9){
					// graphicsStyle turns to GameOver two seconds after isdead.
					isdead=true;
					crash=true;
					audio.PlayOneShot(deathSound);
					animation.Play(death.name, PlayMode.StopAll);
				}else if(attackCount==3 || attackCount==6){
					crash=true;
					audio.PlayOneShot(surviveSound);
					animation.Play(survive.name, PlayMode.StopAll);
					Invoke("crashOn", survive.length);
				}else{
					audio.PlayOneShot(hitSound);
					animation.Play(unstable.name, PlayMode.StopAll);
					Invoke("unstablebike", unstable.length);
				}
			}
		}
		if(col.gameObject.tag=="hurdle" && !isdead){
			// carCrash makes the game-over screen show the crash art.
			carCrash=true;
			isdead=true;
			crash=true;
			audio.PlayOneShot(deathSound);
			animation.Play(death.name, PlayMode.StopAll);
		}
	}
}
