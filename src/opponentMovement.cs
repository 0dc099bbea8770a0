/*
 * Keeps two lanes of three opponent bikes each cycling past the player by moving them between
 * target transforms and rotating their array slots. Each physics step reads the start and crash
 * state from the player's control script for the loaded scene. At race start it eases the slot-1
 * bikes onto leftTarget and rightTarget. It then reacts to a boost swap flagged in targetMove, a
 * player crash flagged through the static playerCrashed or rightplayerCrashed, and an opponent
 * crash on either lane. The statics are reset in Start and cleared here once a rotation finishes.
 */
using UnityEngine;
public class opponentMovement : MonoBehaviour {
public Transform firstleftTarget;
public Transform firstrightTarget;
public Transform playerTarget;
bool start;
/// <summary>
/// Selects skipSpeed instead of normalSpeed for the incoming left bike; nothing in this class sets
/// it true, and it is cleared when the left rotation completes.
/// </summary>
public static bool skip;
public static bool playerCrashed;
public static bool rightplayerCrashed;
public static bool rightskip;
public Transform player;
public Transform leftTarget,rightTarget;
/// <summary>
/// Slot roles shift through the rotations: after a crash rotation slot 1 holds the bike sitting at
/// the lane target and slot 2 the next one to be brought in.
/// </summary>
public Transform[] leftBike = new Transform[3];
public Transform[] rightBike = new Transform[3];
private Transform shuffle;
private Transform rightshuffle;
private Transform boostLeftShuffle;
private Transform boostRightShuffle;
bool oppocrashed;
bool rightoppocrashed;
bool playerStillCrashed;
public AnimationClip waveHand;
bool death;
bool playerAlive;
bool playAnimationOnce;
public bool playingAnim;
bool startToMove;
float skipSpeed;
float normalSpeed;
float firstTargetSpeed;
float startSpeed;
int levelID;
void Start () {
skip=false;
rightskip=false;
rightplayerCrashed=false;
playerCrashed=false;
	oppocrashed=rightoppocrashed=false;
playAnimationOnce=true;
playingAnim=false;
startToMove=true;
// Speed tier by selected bike; counts outside 1–10 leave all four speeds at 0, so nothing here
// moves. For bikeCount 9 the opening approach advances 0.2 units per physics step.
if(bikeSelection.bikeCount==2||bikeSelection.bikeCount==1){
normalSpeed=0.16f;firstTargetSpeed=1.2f;skipSpeed=1f;startSpeed=0.14f;
}
if(bikeSelection.bikeCount==4||bikeSelection.bikeCount==3||bikeSelection.bikeCount==7){
normalSpeed=0.18f;firstTargetSpeed=1.4f;skipSpeed=1.2f;startSpeed=0.16f;
}
if(bikeSelection.bikeCount==5||bikeSelection.bikeCount==6||bikeSelection.bikeCount==8){
normalSpeed=0.16f;firstTargetSpeed=1.6f;skipSpeed=1.4f;startSpeed=0.18f;
}
if(bikeSelection.bikeCount==9){
normalSpeed=0.16f;firstTargetSpeed=1.8f;skipSpeed=1.6f;startSpeed=0.2f;
}
if(bikeSelection.bikeCount==10){
normalSpeed=0.16f;firstTargetSpeed=2f;skipSpeed=1.8f;startSpeed=0.4f;
}
// Any other scene keeps the field default 0 and is read like endlessMode.
if(Application.loadedLevelName.Equals("endlessMode")){
levelID=0;
}else if(Application.loadedLevelName.Equals("heavybikeGame")){
levelID=1;
}
	}
	
	void FixedUpdate () {
if(levelID==0){
start=endlessmodeControl.startGame;
playerStillCrashed=player.GetComponent<endlessmodeControl>().crash;
}else if(levelID==1){
start=endlessTallguyControl.startGame;
playerStillCrashed=player.GetComponent<endlessTallguyControl>().crash;
}


if(start&&startToMove){
// The MoveTowards step is a fixed distance per FixedUpdate, not scaled by time.
leftBike[1].root.position=Vector3.MoveTowards(leftBike[1].root.position,leftTarget.position,startSpeed);
rightBike[1].root.position=Vector3.MoveTowards(rightBike[1].root.position,rightTarget.position,startSpeed);
// Exact z equality works because MoveTowards returns the target exactly once it is within one
// step; startToMove then stays false for the rest of the scene.
if(leftBike[1].root.position.z==leftTarget.position.z&&rightBike[1].root.position.z==rightTarget.position.z){
startToMove=false;
}
}



if(targetMove.boostSwap){
// Clearing the shared flag first makes the swap run only once per boost.
targetMove.boostSwap=false;


// Places the slot-2 bikes and the first targets 160 units ahead of the player, with playerTarget
// slightly further.
leftBike[2].root.position=new Vector3(leftBike[2].root.position.x,leftBike[2].root.position.y,player.position.z+160);
rightBike[2].root.position=new Vector3(rightBike[2].root.position.x,rightBike[2].root.position.y,player.position.z+160);


firstleftTarget.position=new Vector3(firstleftTarget.position.x,firstleftTarget.position.y,player.position.z+160);
firstrightTarget.position=new Vector3(firstrightTarget.position.x,firstrightTarget.position.y,player.position.z+160);

playerTarget.position=new Vector3(playerTarget.position.x,playerTarget.position.y,player.position.z+163.1459f);
leftTarget.position=new Vector3(leftTarget.position.x,leftTarget.position.y,player.position.z);
rightTarget.position=new Vector3(rightTarget.position.x,rightTarget.position.y,player.position.z);
// Rotates the slots the other way from a crash rotation: old slots A,B,C become B,C,A in slots
// 0,1,2, so the bike just placed ahead moves to slot 0.
boostLeftShuffle=leftBike[0];
boostRightShuffle=rightBike[0];
leftBike[0]=leftBike[2];rightBike[0]=rightBike[2];leftBike[2]=leftBike[1];
rightBike[2]=rightBike[1];
leftBike[1]=boostLeftShuffle;rightBike[1]=boostRightShuffle;
player.FindChild("leftNitroParticle").gameObject.SetActive(false);
player.FindChild("rightNitroParticle").gameObject.SetActive(false);
} 


if(start&&playerCrashed){
// Zeroing all three velocities keeps physics from pushing against the position writes below.
Rigidbody boostedbike=leftBike[0].rigidbody;
Vector3 zero=new Vector3(0f,0f,0f);leftBike[2].rigidbody.velocity=zero;
leftBike[1].rigidbody.velocity=zero;  boostedbike.velocity=zero;
if(!skip){
leftBike[2].root.position=Vector3.MoveTowards(leftBike[2].root.position,leftTarget.position,normalSpeed);
}
else if(skip){
leftBike[2].root.position=Vector3.MoveTowards(leftBike[2].root.position,leftTarget.position,skipSpeed);
}
// The departing slot-1 bike heads for firstleftTarget while slot 0 is pinned 160 units behind the
// player.
leftBike[1].root.position=Vector3.MoveTowards(leftBike[1].root.position,firstleftTarget.position,firstTargetSpeed);
leftBike[0].root.position=new Vector3(leftBike[0].root.position.x,leftBike[0].root.position.y,player.position.z-160);
// The rotation waits until the incoming bike has reached leftTarget and the player is no longer
// crashed. Slots A,B,C then become B,C,A, putting the arrived bike in slot 1, and the crash and
// skip flags are cleared.
if(leftTarget.position.z==leftBike[2].root.position.z&&playerStillCrashed==false){
shuffle=leftBike[0];leftBike[0]=leftBike[1];leftBike[1]=leftBike[2];leftBike[2]=shuffle;

		playerCrashed=false;
		skip=false;
}
}

// Mirror of the left-lane crash handling, using the right arrays, targets and flags.
if(start&&rightplayerCrashed){
Rigidbody boostedbike=rightBike[0].rigidbody;
Vector3 zero=new Vector3(0f,0f,0f);rightBike[2].rigidbody.velocity=zero;
rightBike[1].rigidbody.velocity=zero;
  boostedbike.velocity=zero;
if(!rightskip){
rightBike[2].root.position=Vector3.MoveTowards(rightBike[2].root.position,rightTarget.position,normalSpeed);
}
if(rightskip){
rightBike[2].root.position=Vector3.MoveTowards(rightBike[2].root.position,rightTarget.position,skipSpeed);
}
rightBike[1].root.position=Vector3.MoveTowards(rightBike[1].root.position,firstrightTarget.position,firstTargetSpeed);
rightBike[0].root.position=new Vector3(rightBike[0].root.position.x,rightBike[0].root.position.y,player.position.z-160);
if(rightTarget.position.z==rightBike[2].root.position.z&&playerStillCrashed==false){
rightshuffle=rightBike[0];rightBike[0]=rightBike[1];rightBike[1]=rightBike[2];rightBike[2]=rightshuffle;

		rightplayerCrashed=false;
		rightskip=false;
}
}


// Opponent crash is read from the second child of the slot-1 bike's root, with the component
// chosen by the bike's name; other names are never checked. Once true the flag latches until the
// replacement arrives.
if(leftBike[1].name=="opponentFatguy"){
if(!oppocrashed){
oppocrashed=leftBike[1].transform.root.GetChild(1).GetComponent<controls>().bikeCrashed;
}
}else if(leftBike[1].name=="opponentTallguys"){
if(!oppocrashed){
oppocrashed=leftBike[1].transform.root.GetChild(1).GetComponent<Opponentendless>().bikeCrashed;
}
}
if(oppocrashed==true){
if(levelID==0){
death=endlessmodeControl.isdead;
}else if(levelID==1){
death=endlessTallguyControl.isdead;
}
// playAnimationOnce is shared by both lanes, so a wave already started by one lane isn't repeated
// by the other until a rotation resets it.
if(playAnimationOnce==true&&death==false&&playerStillCrashed==false){
playAnimationOnce=false;
player.animation.Play(waveHand.name, PlayMode.StopAll);
playingAnim=true;
// Clears playingAnim after one full length of the wave clip.
Invoke("reseting",waveHand.length);
}
leftBike[2].root.position=Vector3.MoveTowards(leftBike[2].root.position,leftTarget.position,1f);
leftBike[1].root.position=new Vector3(leftBike[1].root.position.x,leftBike[1].root.position.y,player.position.z-160);


// Unlike the crash case this needs full position equality, and only slots 1 and 2 swap; slot 0 is
// untouched.
if(leftBike[2].root.position==leftTarget.position){
oppocrashed=false;
shuffle=leftBike[1];leftBike[1]=leftBike[2];leftBike[2]=shuffle;
playAnimationOnce=true;

}
}




// Mirror of the left-lane opponent crash handling for the right lane.
if(rightBike[1].name=="opponentFatguy"){
if(!rightoppocrashed){
rightoppocrashed=rightBike[1].root.GetChild(1).GetComponent<controls>().bikeCrashed;
}
}else if(rightBike[1].name=="opponentTallguys"){
if(!rightoppocrashed){
rightoppocrashed=rightBike[1].transform.root.GetChild(1).GetComponent<Opponentendless>().bikeCrashed;
}
}
if(rightoppocrashed==true){
if(levelID==0){
death=endlessmodeControl.isdead;
}else if(levelID==1){
death=endlessTallguyControl.isdead;
}
if(playAnimationOnce==true&&death==false&&playerStillCrashed==false){
playAnimationOnce=false;
player.animation.Play(waveHand.name, PlayMode.StopAll);
playingAnim=true;
Invoke("reseting",waveHand.length);
}
rightBike[2].root.position=Vector3.MoveTowards(rightBike[2].root.position,rightTarget.position,1f);
rightBike[1].root.position=new Vector3(rightBike[1].root.position.x,rightBike[1].root.position.y,player.position.z-160);
if(rightBike[2].root.position==rightTarget.position){
rightoppocrashed=false;
rightshuffle=rightBike[1];rightBike[1]=rightBike[2];rightBike[2]=rightshuffle;
playAnimationOnce=true;

}
}


}
/// <summary>
/// Reached only through Invoke by its string name, so renaming it silently stops playingAnim from
/// clearing.
/// </summary>
void reseting(){
playingAnim=false;
}
}
