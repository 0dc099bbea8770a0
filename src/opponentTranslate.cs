/*
 * Moves one knockout-mode opponent along its local left axis each frame while
 * graphicsStyle.gameMode is "Idle", with speeds chosen from the selected bike. The branch used
 * depends on whether the object is named "opponent1", the opponentControl flags on childplayer,
 * the player's crash state and the stored KnockOutLevel. The first three branches exclude each
 * other, but the crashed and player-dead branches are separate checks and can add movement in the
 * same frame.
 */
using UnityEngine;
public class opponentTranslate : MonoBehaviour {
	public Transform childplayer;
public Transform player;
bool isOpponent1;
opponentControl script;
bool knockoutenter;
int level ;
float normalSpeed;
float crashedSpeed;
void Start () {
level= PlayerPrefs.GetInt("KnockOutLevel");
script=childplayer.GetComponent<opponentControl>();
	if(transform.name.Equals("opponent1")){
isOpponent1=true;
}else{
isOpponent1=false;
}
// Counts outside 1–10 leave both speeds at 0.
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

	}
	

	void Update () {


if(graphicsStyle.gameMode=="Idle"){
// On levels 1 and 3 opponent1 runs 1.0 faster and keeps moving even while the player is crashed;
// on other levels it stops then.
if(tallguyControls.startGame&&script.startRace==true&&script.crashed==false&&isOpponent1&&player.GetComponent<tallguyControls>().crash==false){
if(level!=1&&level!=3){
transform.Translate(Vector3.left*normalSpeed);
}else if(level==1||level==3){
transform.Translate(Vector3.left*(normalSpeed+1.0f));
}
}

else if(tallguyControls.startGame&&script.startRace==true&&script.crashed==false&&isOpponent1&&player.GetComponent<tallguyControls>().crash==true){
if(level==1||level==3){
transform.Translate(Vector3.left*(normalSpeed+1.0f));
}
}
else if(isOpponent1==false&&tallguyControls.startGame&&script.startRace==true&&script.crashed==false){
// If neither side flag is set, knockoutenter keeps its value from an earlier frame.
if(script.left){
knockoutenter=knockoutMovement.enter;
}else if(script.right){
knockoutenter=knockoutMovement.rightenter;
}
if(player.GetComponent<tallguyControls>().crash==false){
transform.Translate(Vector3.left*normalSpeed);
}else if(player.GetComponent<tallguyControls>().crash==true&&knockoutenter==false){
transform.Translate(Vector3.left*normalSpeed);
}
}
// A crashed opponent whose bike hasn't crashed keeps going at the slower crashedSpeed.
if(tallguyControls.startGame&&script.startRace==true&&script.crashed==true&&script.bikeCrashed==false){
transform.Translate(Vector3.left*crashedSpeed);
}
if(tallguyControls.startGame&&tallguyControls.isdead){
transform.Translate(Vector3.left*0.7f);
}
}

	}
}
