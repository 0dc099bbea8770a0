using UnityEngine;

/// <summary>
/// The knockout rival rider of both knockout scenes: it kicks or punches the player riding beside
/// it, is held still while knocked down, and in sceneNewEnv moves its own root, which
/// opponentTranslate does for the heavy scene.
/// </summary>
public class opponentControl : MonoBehaviour {

	public bool crashed, bikeCrashed, unstability, startRace, left, right;
	/// <summary>
	/// Read by the player's controller: a rival's contact counts as a hit only while this holds.
	/// </summary>
	public bool isAttacking;
	public Transform player;
	public AnimationClip punch, attack, race;
	public AudioClip kickSound;
	private int layerMask;
	private int levelID;
	private float normalSpeed;
	private float crashedSpeed;

	void Start () {
		if (PlayerPrefs.GetInt("SoundOff")==0)
			audio.enabled = true;
		else
			audio.enabled = false;
		// The ray below only hits colliders on layer 9, the player's.
		layerMask = 1 << 9;
		crashed = false;
		bikeCrashed = false;
		unstability = false;
		isAttacking = false;
		startRace = false;
		// heavyBikeEnvoirment reads tallguyControls; sceneNewEnv reads PlayerControl.
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")){
			levelID=0;
		}else if(Application.loadedLevelName.Equals ("sceneNewEnv")){
			levelID=1;
		}
		// The side is fixed once at Start: opponentTranslate reads it, and the ray looks across
		// to the player's side of the road.
		if(transform.position.x<player.position.x){
			left=true;
			right=false;
		}else{
			left=false;
			right=true;
		}
		// The same speeds per bike as opponentTranslate, used only in sceneNewEnv.
		if(bikeSelection.bikeCount==2||bikeSelection.bikeCount==1){
			normalSpeed=1.2f;crashedSpeed=1f;
		}
		if(bikeSelection.bikeCount==4||bikeSelection.bikeCount==3||bikeSelection.bikeCount==7){
			normalSpeed=1.4f;crashedSpeed=1.2f;
		}
		if(bikeSelection.bikeCount==5||bikeSelection.bikeCount==6||bikeSelection.bikeCount==8){
			normalSpeed=1.6f;crashedSpeed=1.4f;
		}
		if(bikeSelection.bikeCount==9){
			normalSpeed=1.8f;crashedSpeed=1.6f;
		}
		if(bikeSelection.bikeCount==10){
			normalSpeed=2f;crashedSpeed=1.8f;
		}
		animation.Play ("idle", PlayMode.StopAll);
	}

	void FixedUpdate () {
		if (levelID==0) {
			startRace=tallguyControls.startGame;
		} else if(levelID==1){
			startRace=PlayerControl.startGame;
		}
		// The race clip comes back whenever nothing else owns the animation; attacked and
		// attackedScript play the wobble and crash clips themselves.
		if(startRace && !crashed && !isAttacking && !unstability && !animation.IsPlaying(race.name)){
			animation.Play (race.name, PlayMode.StopAll);
		}
		if(crashed){
			// A knocked-down rival is pinned in place on every physics step.
			rigidbody.velocity=Vector3.zero;
			rigidbody.angularVelocity=Vector3.zero;
		}
	}

	void Update () {
		bool playerCrashed=false;
		if (levelID==0) {
			playerCrashed=player.GetComponent<tallguyControls>().crash;
		} else if(levelID==1){
			playerCrashed=player.GetComponent<PlayerControl>().crash;
		}
		// Strikes are only tried while the player is within 10 units ahead or behind in z.
		if(startRace && !crashed && !isAttacking && !playerCrashed && player.position.z-transform.position.z<=10 && player.position.z-transform.position.z>=-10){
			// The ray starts 0.6 units out on the player's side, 1 up and 0.5 forward, and
			// reaches 2 units across.
			RaycastHit hit;
			bool found;
			if(left){
				found=Physics.Raycast(transform.position+new Vector3(0.6f,1.0f,0.5f), Vector3.right, out hit, 2f, layerMask);
			}else{
				found=Physics.Raycast(transform.position+new Vector3(-0.6f,1.0f,0.5f), Vector3.left, out hit, 2f, layerMask);
			}
			if(found && hit.collider.tag.Contains("Player")){
				isAttacking=true;
				audio.PlayOneShot(kickSound);
				// The int overload excludes the upper bound: 0 (kick) or 1 (punch), even odds.
				// isAttacking blocks a new strike until attackOn or punchOn 1 s later.
				if(Random.Range(0,2)==0){
					animation.Play (attack.name, PlayMode.StopAll);
					Invoke("attackOn",1f);
				}else{
					animation.Play (punch.name, PlayMode.StopAll);
					Invoke("punchOn",1f);
				}
			}
		}
		// sceneNewEnv has no opponentTranslate, so the rider moves its own unturned root along +z,
		// a fixed step a frame as opponentTranslate does.
		if(levelID==1 && styleGui.gameMode=="Idle"){
			if(startRace && !crashed){
				transform.root.Translate(Vector3.forward*normalSpeed);
			}else if(startRace && crashed && !bikeCrashed){
				transform.root.Translate(Vector3.forward*crashedSpeed);
			}
		}
	}

	/// <summary>
	/// Re-arms strikes one second after a kick; attackedScript also calls it when the player's
	/// strike lands mid-kick.
	/// </summary>
	public void attackOn(){
		isAttacking=false;
	}

	public void punchOn(){
		isAttacking=false;
	}
}
