/*
 * Loops the race1 animation and spins two wheel transforms about their local y axis at 700 degrees
 * per second, optionally mirroring the model on x at Start.
 */
using UnityEngine;
public class runing : MonoBehaviour {
public Transform player;
public AnimationClip race1;
public bool xScale;
public Transform wheelFL;
public Transform wheelRL;
void Start () {
if(xScale){
Vector3 temp=transform.localScale;
// Negating x flips the model's local scale.
temp.x*=-1f;
transform.localScale=temp;

		} 
animation.Play(race1.name, PlayMode.StopAll);
	}	
	void Update () {

animation.Play(race1.name, PlayMode.StopAll);
wheelFL.Rotate(0,700*Time.deltaTime,0);
wheelRL.Rotate(0,700*Time.deltaTime,0);
}
} 
