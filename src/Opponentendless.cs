/*
 * Drives one opponent rider in the endless scenes: it starts the race animation and, when the
 * player rides alongside, triggers a kick or punch. Start resets the flags, sets clip layers and
 * speeds, picks levelID from the scene name and fixes which side the rider is on. FixedUpdate
 * starts the race clip once the race begins and freezes the rigidbody after a crash. Update
 * raycasts sideways towards the player and plays an attack. attackOn or punchOn, invoked one
 * second later, clear the flags so another attack can happen. When the "show" setting is 0,
 * attacks are gated by tutorialScript and only the kick is used.
 */
using UnityEngine;

public class Opponentendless : MonoBehaviour {

		public Transform raycastpunch;
		private bool playerCrashed=false,start=false;
		public bool bikeCrashed=false;
		public Transform player;
		public Transform opponent;
		public bool crashed=false;
		public AnimationClip punch,idle,attack,race;
		/// <summary>
		/// Only playOnce is initialised to true here; attackOnce and punchOnce stay false until
		/// Start sets them.
		/// </summary>
		private bool attackOnce,punchOnce,playOnce=true;
		public  bool isAttacking=false;
		public bool unstability=false;
		public Transform wheelFL,wheelRL;
		private int layerMask;
		private int levelID;
		public AudioClip kickSound;
		private bool left;
		private int showTutorial;
		private bool startRaceAnim=false;
		private string playername;
		private bool raycast=false;

		void Start () {
			showTutorial = PlayerPrefs.GetInt ("show");
			if (PlayerPrefs.GetInt("SoundOff")==0)
				audio.enabled = true;
			else
				audio.enabled =false;
			
			playOnce=true;
			// Limits every raycast below to physics layer 9.
			layerMask = 1 << 9;
			bikeCrashed =false;
			startRaceAnim=false;
			crashed = false;
			isAttacking = false;
			unstability = false;
			attackOnce=true;
			punchOnce=true;
			opponent.animation[punch.name].layer =1 ;
			opponent.animation[attack.name].layer=2 ;
			opponent.animation[race.name].layer=4 ;
			opponent.animation.Play ("idle", PlayMode.StopAll);
			// The punch and attack clips play at double speed.
			opponent.animation [punch.name].speed = 2; 
			opponent.animation [attack.name].speed = 2;
			// In any other scene levelID keeps its default 0 and behaves as in endlessMode.
			if (Application.loadedLevelName.Equals ("endlessMode")){
				levelID=0;
			}else if(Application.loadedLevelName.Equals ("heavybikeGame")){
				levelID=1;
			}
			// The side is fixed once from the start x position. Riders left of -1 raycast to the
			// right and all others raycast to the left.
			if(opponent.position.x<-1){
				left=true;			}
			else{
				left=false;			}
	
		}
		
		void FixedUpdate () {

			if(handleArrow.start && !crashed && !startRaceAnim){
				if (levelID ==0) {
						start=endlessmodeControl.startGame;
						
				} else if(levelID ==1){
						start=endlessTallguyControl.startGame;
				}
			
				// This branch never sets startRaceAnim, so the Play call is repeated on every
				// physics step that meets the conditions.
				if(showTutorial==0){		
				opponent.animation[race.name].wrapMode = WrapMode.Once;
					if(!crashed &&!isAttacking && !unstability && start && tutorialScript.demoMode.Equals("play")){		
						opponent.animation.Play (race.name,PlayMode.StopAll);}		
			
				}
				else if(showTutorial==1){
					// startRaceAnim makes this play once; attackOn and punchOn clear it so the
					// race clip can start again after an attack.
					if(!crashed &&!isAttacking && !unstability && start && !startRaceAnim){			
						opponent.animation.Play (race.name, PlayMode.StopAll);
						startRaceAnim=true;
					}
				}
						
			}	
			// Velocity is zeroed on every physics step while crashed, pinning the rider in place.
			if(crashed){		
				opponent.rigidbody.velocity=Vector3.zero;
				opponent.rigidbody.angularVelocity=Vector3.zero;
			}
		}
		void Update () {
			// A "show" value other than 0 or 1 disables attacks entirely.
			if(showTutorial==1){
				if (levelID==0) {
						playerCrashed=player.GetComponent<endlessmodeControl>().crash;
				} else if(levelID==1){
						playerCrashed=player.GetComponent<endlessTallguyControl>().crash;	
					}
					if(!playerCrashed && !crashed  && !isAttacking){
						// Example: with the player at z 105 and the opponent at 100 the gap is 5,
						// so the raycast runs; at z 115 the gap is 15 and it does not.
						if(player.position.z-opponent.position.z<=10 && player.position.z-opponent.position.z>=-10 ){
							raycast=true;			}
						else{
							raycast=false;			}
						if(left && raycast ){	
							RaycastHit hit= new RaycastHit();
							if(levelID==0){
									playername="Fatguy-on-harley_animated-FBX 1";
							}else if(levelID==1){
									playername="Player";
							}
							// The ray starts 0.6 right, 1 up and 0.5 ahead of the rider and
							// reaches 2 units along world right.
							if (Physics.Raycast(opponent.transform.position+new Vector3(0.6f,1.0f,0.5f), Vector3.right,out hit, 2f, layerMask)){
								Debug.DrawRay(opponent.transform.position+new Vector3(0.6f,1.0f,0.5f), Vector3.right, Color.green);
								if(hit.collider.tag.Contains("Player") || hit.collider.transform.root.gameObject.name.Contains (playername)){
									// The integer overload excludes the upper bound, so this
									// yields 0 (kick) or 1 (punch).
									int attackChoice=Random.Range(0,2);
									if(attackChoice==0){
										// Setting isAttacking stops further raycasts until the
										// scheduled reset, because the outer check requires it to
										// be false.
										isAttacking=true;
										if(attackOnce){		
											attackOnce=false;				
											// The kick needs a positive x scale and the punch a
											// negative one, so the sign is flipped when needed.
											// Example: -2 becomes 2. Magnitudes under 1.5 are left
											// as they are.
											if(opponent.localScale.x <=-1.5f){
												Vector3 temp = opponent.localScale;
												temp.x *=-1;
												opponent.localScale=temp;							
											}	
											if(playOnce){
												audio.PlayOneShot(kickSound);
												playOnce=false;
											}
												// After one second attackOn clears the flags that
												// this attack set.
												Invoke("attackOn",1f);
												opponent.animation.Play (attack.name, PlayMode.StopAll);
										}															
															
									}else if(attackChoice==1){
										isAttacking=true;		
										if(punchOnce){		
											punchOnce=false;			
											if(opponent.localScale.x >=1.5f){
												Vector3 temp = opponent.localScale;
												temp.x *=-1;
												opponent.localScale=temp;							
											}
											if(playOnce){
												audio.PlayOneShot(kickSound);
												playOnce=false;
											}
											opponent.animation.Play (punch.name, PlayMode.StopAll);
											Invoke("punchOn",1f);										
										}		
								}				
						
									
								}	
							}
					
						
						}else if(!left && raycast){
							
							RaycastHit hit= new RaycastHit();
							if(levelID==0){
									playername="Fatguy-on-harley_animated-FBX 1";
							}else if(levelID==1){
									playername="Player";
							}
							// This mirrors the left-side case: the origin is shifted 0.6 to the
							// left, the ray points along world left, and the scale flips for kick
							// and punch are reversed.
							if (Physics.Raycast(opponent.transform.position+new Vector3(-0.6f,1.0f,0.5f), Vector3.left,out hit, 2f, layerMask)){
								Debug.DrawRay(opponent.transform.position+new Vector3(-0.6f,1.0f,0.5f), Vector3.left, Color.green);
								if(hit.collider.tag.Contains("Player") || hit.collider.transform.root.gameObject.name.Contains (playername) ){
									int attackChoice=Random.Range(0,2);
									if(attackChoice==0){
										isAttacking=true;
										if(attackOnce){	
											attackOnce=false;		
											if(opponent.localScale.x >=1.5f){
												Vector3 temp = opponent.localScale;
												temp.x *=-1;
												opponent.localScale=temp;								
											}	
											if(playOnce){
												audio.PlayOneShot(kickSound);
												playOnce=false;
											}
											Invoke("attackOn",1f);						
											opponent.animation.Play (attack.name, PlayMode.StopAll);
										}
									}else if(attackChoice==1){
										isAttacking=true;
										if(punchOnce){	
											punchOnce=false;									
											if(opponent.localScale.x <=-1.5f){
												Vector3 temp = opponent.localScale;
												temp.x *=-1;
												opponent.localScale=temp;								
											}	
											
											if(playOnce){
												audio.PlayOneShot(kickSound);
												playOnce=false;
											}
											opponent.animation.Play (punch.name, PlayMode.StopAll);
											Invoke("punchOn",1f);						
										}
						}			
						
						
									
								}	
					}
					}
				}
			}
			else if(showTutorial==0){
				// This branch does not check the player's crash state or isAttacking; attackOnce
				// alone prevents repeats until attackOn clears tutorialScript.oppoAttack.
				if(tutorialScript.oppoAttack){
					if(player.position.z-opponent.position.z<=10 && player.position.z-opponent.position.z>=-10 ){
						raycast=true;			}
					else{
						raycast=false;			}
					if(left && raycast ){	
						RaycastHit hit= new RaycastHit();
						if(levelID==0){
								playername="Fatguy-on-harley_animated-FBX 1";
						}else if(levelID==1){
								playername="Player";
						}
						if (Physics.Raycast(opponent.transform.position+new Vector3(0.6f,1.0f,0.5f), Vector3.right,out hit, 2f, layerMask)){
							Debug.DrawRay(opponent.transform.position+new Vector3(0.6f,1.0f,0.5f), Vector3.right, Color.green);
							if(hit.collider.tag.Contains("Player") || hit.collider.transform.root.gameObject.name.Contains (playername)){
								isAttacking=true;
								if(attackOnce){		
									attackOnce=false;				
									if(opponent.localScale.x <=-1.5f){
										Vector3 temp = opponent.localScale;
										temp.x *=-1;
										opponent.localScale=temp;							
									}	if(playOnce){
										audio.PlayOneShot(kickSound);
										playOnce=false;
									}
									Invoke("attackOn",1f);
									opponent.animation.Play (attack.name, PlayMode.StopAll);
								}															
															
							}	
						}
					}
				}
			}
		}
		/// <summary>
		/// Re-arms the kick and the sound, and allows the race clip to replay. In tutorial mode it
		/// also ends the tutorial attack and sets the tutorial life bar flag.
		/// </summary>
		void attackOn(){
			playOnce=true;
			attackOnce = true;
			isAttacking=false;
			startRaceAnim=false;
			if(showTutorial==0){
			tutorialScript.oppoAttack=false;
			tutorialScript.lifebar=true;}
		}
		/// <summary>
		/// Does the same reset for the punch, without touching the tutorial flags.
		/// </summary>
		void punchOn(){
			playOnce=true;
			punchOnce=true;
			isAttacking=false;
			startRaceAnim=false;
		}
	

	
}
