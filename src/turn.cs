/*
 * Steers and leans the bike in the endlessMode and sceneNewEnv scenes, using the editor's
 * horizontal axis or the device accelerometer. Start maps the scene to levelID, the knockout level
 * to a right-hand x limit, and bikeSelection.bikeCount to a sideways speed. While the scene's
 * control component reports a live run, FixedUpdate moves player along its local x within those
 * limits and eases its z rotation toward a lean angle chosen by the steering input.
 */
using UnityEngine;

public class turn : MonoBehaviour {

    Vector3 dir;

    public Transform player;
	int level;

    float steer;
	float rightRange;
	float tiltSpeed;
	
	/// <summary>
	/// 0 for endlessMode, 1 for sceneNewEnv; any other scene keeps the default 0 and takes the
	/// endless branch.
	/// </summary>
	int levelID;

	void Start (){

	level = PlayerPrefs.GetInt ("KnockOutLevel");

	    if (Application.loadedLevelName.Equals ("endlessMode")){
		  levelID = 0;
		}
		else if (Application.loadedLevelName.Equals ("sceneNewEnv")){
		  levelID = 1;
		}
		
		// rightRange is read only in the sceneNewEnv branch; endlessMode uses a fixed 5.5.
		if (level != 5){
			rightRange = 5.5f;
		}
		else if (level == 5){
			rightRange = 7.8f;
		}
		
		// Bike counts other than 1, 3, 5, 6, 7 and 8 leave tiltSpeed at zero, so every sideways
		// step is zero.
		if (bikeSelection.bikeCount == 1)
		{			
		  tiltSpeed = 10f; 
		}
		else if (bikeSelection.bikeCount == 3)
		{
		  tiltSpeed = 10f;	
		}
		else if (bikeSelection.bikeCount == 5)
		{
		  tiltSpeed = 12f;	
		}
		else if (bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7)
		{
		  tiltSpeed = 14f;	
		}
		else if (bikeSelection.bikeCount == 8)
		{
		  tiltSpeed = 11f;	
		}
	}
	
	
	
	void FixedUpdate (){
	
	if (levelID == 1) //envoirment
	{
	
	    if (handleArrow.start && !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().crash && !transform.GetComponent<PlayerControl>().lapCompletebool){ 
	        
	    if (Application.isEditor){
		
	       // steer keeps the raw input with its sign for the lean, while dir.x holds the negated
	       // input scaled by deltaTime for movement.
	       steer = Input.GetAxis("Horizontal");
		   
	       dir = Vector3.zero;
	       dir.x = -Input.GetAxis("Horizontal");
	       if (dir.sqrMagnitude > 1f) dir.Normalize();
		   dir *= Time.deltaTime;
		   
		   // Inside (0.3, rightRange] any step applies; at or below 0.3 only negative dir.x is
		   // applied, and past rightRange only positive dir.x.
		   if (player.transform.position.x <= rightRange && player.transform.position.x > 0.3f)
		   {
		      player.transform.Translate(dir*tiltSpeed);
		   }   
		   else if (player.transform.position.x <= 0.3f) { 
		      if (dir.x < 0)
		 	    player.transform.Translate(dir*tiltSpeed);
		   }
		   else if (player.transform.position.x > rightRange && dir.x > 0)
		      player.transform.Translate(dir*tiltSpeed);   
	    } else {
		    
			dir = Vector3.zero;
	        steer = Input.acceleration.x;
	        dir.x = -Input.acceleration.x;
	        if (dir.sqrMagnitude > 1f) dir.Normalize();
		    dir *= Time.deltaTime;
		   
		    if (player.transform.position.x <= rightRange && player.transform.position.x > 0.3f)
		    {
		      player.transform.Translate(dir*tiltSpeed);
		    }   
		    else if (transform.position.x <= 0.3f) { 
		      if (dir.x < 0)
		 	    player.transform.Translate(dir*tiltSpeed);
		    }
		    else if (player.transform.position.x > rightRange && dir.x > 0)
		      player.transform.Translate(dir*tiltSpeed);   
	    }
	        
		     // Input beyond a 0.07 dead zone eases the lean toward 6 or 354 degrees, and LerpAngle
		     // takes the short way round, so 354 acts as -6. From z 0 with a deltaTime of 0.02,
		     // one step covers 4*0.02 = 8% of the gap, reaching 0.48 degrees.
		     if (steer > 0.07f){ 
		       player.localEulerAngles = new Vector3(player.localEulerAngles.x,
	    		     				 player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z,6f,4f*Time.deltaTime));
	         } else if (steer < -0.07f){
		        player.localEulerAngles = new Vector3(player.localEulerAngles.x,
	    		     				 player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z,354f,4f*Time.deltaTime));
	         }  else { 
		       player.localEulerAngles = new Vector3(player.localEulerAngles.x,
	    		     				 player.localEulerAngles.y,Mathf.LerpAngle(transform.localEulerAngles.z,0.006252823f,Time.deltaTime*6f));
	       } 
	   }	    
	} else if (levelID == 0){
	
	    // The endless branch also requires endlessmodeControl.startGame and does not check a lap
	    // flag.
	    if (handleArrow.start && !endlessmodeControl.isdead && !transform.GetComponent<endlessmodeControl>().crash && endlessmodeControl.startGame){ 
	        
	    if (Application.isEditor){
		
	       steer = Input.GetAxis("Horizontal");
		   
	       dir = Vector3.zero;
	       dir.x = -Input.GetAxis("Horizontal");
	       if (dir.sqrMagnitude > 1f) dir.Normalize();
		   dir *= Time.deltaTime;
		   
		   // Here the left limit is 0.4 in the editor but 0.3 on a device; the right limit of 5.5
		   // is strict, so at exactly 5.5 only positive dir.x moves the bike.
		   if (player.transform.position.x < 5.5f && player.transform.position.x > 0.4f)
		   {
		      player.transform.Translate(dir*tiltSpeed);
		   }   
		   else if (player.transform.position.x <= 0.4f) { 
		      if (dir.x < 0)
		 	    player.transform.Translate(dir*tiltSpeed);
		   }
		   else if (player.transform.position.x >= 5.5f && dir.x > 0)
		      player.transform.Translate(dir*tiltSpeed);   
	    } else {
		    
			dir = Vector3.zero;
	        steer = Input.acceleration.x;
	        dir.x = -Input.acceleration.x;
	        if (dir.sqrMagnitude > 1f) dir.Normalize();
		    dir *= Time.deltaTime;
		   
		    if (player.transform.position.x < 5.5f && player.transform.position.x > 0.3f)
		    {
		      player.transform.Translate(dir*tiltSpeed);
		    }   
		    else if (player.transform.position.x <= 0.3f) { 
		      if (dir.x < 0)
		 	    player.transform.Translate(dir*tiltSpeed);
		    }
		    else if (player.transform.position.x >= 5.5f && dir.x > 0)
		      player.transform.Translate(dir*tiltSpeed);   
	    }
	        
		     if (steer > 0.07f){ 
		       player.localEulerAngles = new Vector3(player.localEulerAngles.x,
	    		     				 player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z,6f,4f*Time.deltaTime));
	         } else if (steer < -0.07f){
		        player.localEulerAngles = new Vector3(player.localEulerAngles.x,
	    		     				 player.localEulerAngles.y,Mathf.LerpAngle(player.localEulerAngles.z,354f,4f*Time.deltaTime));
	         }  else { 
		       player.localEulerAngles = new Vector3(player.localEulerAngles.x,
	    		     				 player.localEulerAngles.y,Mathf.LerpAngle(transform.localEulerAngles.z,0.006252823f,Time.deltaTime*6f));
	       } 
	   }	    
	}
	}
}
