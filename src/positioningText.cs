/*
 * Shows the race position of the bike itself as a TextMesh number, counting how many of five other
 * bikes are further along z. The text rotation flips when the object's x scale is mirrored.
 * Counting stops once tallguyControls.lapCompletebool is true, freezing the last position shown.
 */
using UnityEngine;
public class positioningText : MonoBehaviour {

public TextMesh positionNo;
int position; public Transform bike1;
public Transform bike2;
public Transform bike3;
public Transform bike4;public Transform playerBike;
public Transform itself;
Quaternion qLeft;
void Start () {
		qLeft = Quaternion.Euler (270, 180, 0);
	}
	
	// Update is called once per frame
	void Update () {
	// An x scale between -1.53 and 1.53 keeps the previous rotation.
	if (transform.localScale.x <= -1.53f){
			qLeft = Quaternion.Euler (90f, 360, 0);
		}
	if(transform.localScale.x >= 1.53f){
			qLeft = Quaternion.Euler (270, 180, 0);
	}
	positionNo.transform.localRotation = qLeft;
	if(tallguyControls.lapCompletebool==false){
	// Starts at first place and adds one per bike strictly ahead; with two bikes ahead it shows 3,
	// and a bike at exactly the same z is not counted.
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
