/*
 * Shows the race position of the bike itself as a TextMesh number by counting which of five other
 * bikes are further along z, flipping the text rotation when the x scale is mirrored. Counting
 * freezes when the PlayerControl on the object named "Fatguy-on-harley_animated-FBX 1" reports
 * lapCompletebool.
 */
using UnityEngine;
public class positionss : MonoBehaviour {

public TextMesh positionNo;
int position; public Transform bike1;
public Transform bike2;
public Transform bike3;
public Transform bike4;public Transform playerBike;
public Transform itself;
Quaternion qLeft;
void Start () {
		qLeft = Quaternion.Euler (0, 180, 360);
	}
	
	void Update () {
	if (transform.localScale.x <= -1.53f){
			qLeft = Quaternion.Euler (0, 0, 0);
		}
	if(transform.localScale.x >= 1.53f){
			qLeft = Quaternion.Euler (0, 180, 0);
	}
	positionNo.transform.localRotation = qLeft;
	// The object is looked up by exact name every frame and must exist with a PlayerControl; a
	// bike with equal z is not counted as ahead.
	if(GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<PlayerControl>().lapCompletebool==false){
	position=1;
	if(bike1.transform.position.z>itself.transform.position.z){
	position=position+1;
	}
	if(this.bike2.transform.position.z>itself.transform.position.z){
	position=position+1;
	}
	if(bike3.transform.position.z>itself.transform.position.z){
	position=position+1;
	}
	if(bike4.transform.position.z>itself.transform.position.z){
	position=position+1;
	}
	if(playerBike.transform.position.z>itself.transform.position.z){
	position=position+1;
	}
	
	}
	positionNo.text=position.ToString();
	}
}
