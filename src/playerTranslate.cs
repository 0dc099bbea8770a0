/*
 * Moves the player forward along its local z axis and, at Start, sets shared health and stamina
 * maximums from the chosen bike. Start picks speeds by bikeCount and writes MAX_HEALTH,
 * INITIAL_HEALTH and staminaBarCounter into the endless or sceneNewEnv statics, so it must run
 * before those values are used. Update moves the player only while the mode is "Idle" and the game
 * has started without death or crash.
 */
using UnityEngine;
public class playerTranslate : MonoBehaviour {
public Transform childplayer;
public Transform player;
bool playerCrashed;
bool start;
float normalSpeed;
float boostSpeed;
int levelID;
void Start () {
if(Application.loadedLevelName.Equals("endlessMode")){
levelID=0;
}else if(Application.loadedLevelName.Equals("sceneNewEnv")){
levelID=1;
}
// Counts 2, 4, 9 and 10 match no branch: both speeds stay 0 and the health statics keep their
// earlier values. For bikeCount 8 in endlessMode the speeds are 1.6 and 2.4 and health is 27.
if(bikeSelection.bikeCount==1){
normalSpeed=1.2f;boostSpeed=2.0f;
if(levelID==0){
endlessmodeGraphics.MAX_HEALTH =15.0f;
endlessmodeGraphics.INITIAL_HEALTH =15;
endlessmodeControl.staminaBarCounter =15;
}else if(levelID==1){
styleGui.MAX_HEALTH =15.0f;
styleGui.INITIAL_HEALTH =15;
PlayerControl.staminaBarCounter =15;
}
}
if(bikeSelection.bikeCount==3||bikeSelection.bikeCount==7){
normalSpeed=1.4f;boostSpeed=2.2f;
if(levelID==0){
if(bikeSelection.bikeCount==3){
endlessmodeGraphics.MAX_HEALTH =21.0f;
endlessmodeGraphics.INITIAL_HEALTH =21;
endlessmodeControl.staminaBarCounter =21;
}else if(bikeSelection.bikeCount==7){
endlessmodeGraphics.MAX_HEALTH =18.0f;
endlessmodeGraphics.INITIAL_HEALTH =18;
endlessmodeControl.staminaBarCounter =18;
}
}else if(levelID==1){
if(bikeSelection.bikeCount==3){
styleGui.MAX_HEALTH =21.0f;
styleGui.INITIAL_HEALTH =21;
PlayerControl.staminaBarCounter =21;
}else if(bikeSelection.bikeCount==7){
styleGui.MAX_HEALTH =18.0f;
styleGui.INITIAL_HEALTH =18;
PlayerControl.staminaBarCounter =18;
}
}
}
if(bikeSelection.bikeCount==5||bikeSelection.bikeCount==6||bikeSelection.bikeCount==8){
normalSpeed=1.6f;boostSpeed=2.4f;
if(levelID==0){
if(bikeSelection.bikeCount==5){
endlessmodeGraphics.MAX_HEALTH =20.0f;
endlessmodeGraphics.INITIAL_HEALTH =20;
endlessmodeControl.staminaBarCounter =20;
}else if(bikeSelection.bikeCount==6){
endlessmodeGraphics.MAX_HEALTH =18.0f;
endlessmodeGraphics.INITIAL_HEALTH =18;
endlessmodeControl.staminaBarCounter =18;
}
if(bikeSelection.bikeCount==8){
endlessmodeGraphics.MAX_HEALTH =27.0f;
endlessmodeGraphics.INITIAL_HEALTH =27;
endlessmodeControl.staminaBarCounter =27;
}
}else if(levelID==1){
if(bikeSelection.bikeCount==5){
styleGui.MAX_HEALTH =20.0f;
styleGui.INITIAL_HEALTH =20;
PlayerControl.staminaBarCounter=20;
}else if(bikeSelection.bikeCount==6){
styleGui.MAX_HEALTH =18.0f;
styleGui.INITIAL_HEALTH =18;
PlayerControl.staminaBarCounter =18;
}
if(bikeSelection.bikeCount==8){
styleGui.MAX_HEALTH =27.0f;
styleGui.INITIAL_HEALTH =27;
PlayerControl.staminaBarCounter =27;
}
}
}
}

void Update () {
// The endless branch also stops on timeover, and boostbool chooses between the two speeds.
if(levelID==0&&endlessmodeGraphics.gameMode=="Idle"){
if(endlessmodeControl.startGame==true&&endlessmodeControl.isdead==false&&childplayer.GetComponent<endlessmodeControl>().crash==false&&endlessmodeControl.timeover==false&&childplayer.GetComponent<endlessmodeControl>().boostbool==false ){
player.Translate(Vector3.forward*normalSpeed);
}
if(endlessmodeControl.startGame==true&&endlessmodeControl.isdead==false&&childplayer.GetComponent<endlessmodeControl>().crash==false&&endlessmodeControl.timeover==false&&childplayer.GetComponent<endlessmodeControl>().boostbool==true ){
player.Translate(Vector3.forward*boostSpeed);
}
}
// Here movement happens only while not boosting; there is no boostSpeed branch, so this script
// does not move the player during a boost.
if(levelID==1&&styleGui.gameMode=="Idle"&&PlayerControl.startGame==true&&PlayerControl.isdead==false&&childplayer.GetComponent<PlayerControl>().crash==false&&childplayer.GetComponent<PlayerControl>().boostbool==false ){
player.Translate(Vector3.forward*normalSpeed);
}


}
}
