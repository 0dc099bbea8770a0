/*
 * Shows a health-bar texture chosen from the player's hit counter. Start maps the scene name to
 * levelID; Update pulls the counter, death flag and game mode from that scene's control script and
 * hides the texture at "GameOver"; OnGUI then picks the texture from the values Update stored.
 */
using UnityEngine;

public class playerHealthBar : MonoBehaviour {
public Transform target;
public Texture[] healthbar=new Texture[4];
int counter;
bool playerDeath;
string gameMode;
GUITexture myGUITexture;
int levelID;
	// Use this for initialization
	void Start () {
// Unlisted scenes keep levelID 0 and read from endlessmodeControl.
if(Application.loadedLevelName.Equals("endlessMode")){
levelID=0;
}else if(Application.loadedLevelName.Equals("heavybikeGame")){
levelID=1;
}else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")){
levelID=2;
}else if(Application.loadedLevelName.Equals("sceneNewEnv")){
levelID=3;
}

	}
	
	// Update is called once per frame
	void Update () {
if(levelID==1){
counter=((endlessTallguyControl)target.transform.GetComponent("endlessTallguyControl")).counter;
playerDeath=endlessTallguyControl.isdead;
gameMode=endlessmodeGraphics.gameMode;
}else if(levelID==2){
counter=tallguyControls.attackCount;
playerDeath=tallguyControls.isdead;
gameMode=graphicsStyle.gameMode;
}else if(levelID==3){
counter=((PlayerControl)target.transform.GetComponent("PlayerControl")).attackCount;
playerDeath=PlayerControl.isdead;
gameMode=styleGui.gameMode;
}else if(levelID==0){
counter=((endlessmodeControl)target.transform.GetComponent("endlessmodeControl")).counter;
playerDeath=endlessmodeControl.isdead;
gameMode=endlessmodeGraphics.gameMode;
}
if(gameMode.Equals("GameOver")){
guiTexture.enabled=false;
}

}
void OnGUI(){
if(playerDeath==false){
// Counter 0 or below shows index 0 and values 1 to 3 show the matching index; a counter above 3
// leaves the texture as it was. Death always shows index 3.
if(counter<=0){
guiTexture.texture=healthbar[0];
}
else if(counter ==1){
guiTexture.texture=healthbar[1];
}
else if(counter ==2){
guiTexture.texture=healthbar[2];
}
else if(counter ==3){
guiTexture.texture=healthbar[3];
}

}else if(playerDeath==true){
	guiTexture.texture=healthbar[3];
}

}
}
