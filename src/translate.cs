/*
 * Drives a bike forward and steers it sideways in the two heavy-bike scenes, with a separate
 * scripted path for the tutorial. Start reads the knockout level and tutorial flag from
 * PlayerPrefs, picks the right-hand lane limit, and sets the speeds and the health and stamina
 * statics of the scene's control and graphics classes from bikeSelection.bikeCount. Update then
 * pushes player along Vector3.left each frame while the scene's control class reports a live,
 * uncrashed run. FixedUpdate turns editor axis or accelerometer input into sideways movement of
 * this object, bounded by childplayer's world x. In the tutorial, FixedUpdate also sets
 * tutorialScript's pause/play mode and tilt flags according to the public tilt value.
 */
using UnityEngine;

public class translate : MonoBehaviour {

	/// <summary>
	/// Sideways step vector, rebuilt from zero on each physics step; only its y component is set.
	/// </summary>
	Vector3 dir;
	int level;
	
	public Transform player;
	public Transform childplayer;
	public Transform wheelFL;
	public Transform wheelRL;

	/// <summary>
	/// Upper world-x limit for childplayer in heavyBikeEnvoirment: 5.5, or 7.4 on KnockOutLevel 5.
	/// </summary>
	float rightRange;
	
	int showTutorial;  // 1 = playing game, 0 = tutorial
	
	/// <summary>
	/// Tutorial phase read by FixedUpdate: 12 and 11 each accept steering of one sign only, and any
	/// other value moves nothing in the tutorial; Start resets it to 0.
	/// </summary>
	public int tilt;
	
	float normalSpeed;
	float boostSpeed;
	float tiltSpeed;
	
	bool tilting;
	
	/// <summary>
	/// Latch so tutorialScript's startTilt and changeOnce flip only once per phase: set when phase
	/// 11 reaches the right edge, cleared when phase 12 reaches the left edge.
	/// </summary>
	bool setOnce;

	void Start (){
	
	    level = PlayerPrefs.GetInt ("KnockOutLevel");
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved "show" value the
		// tutorial path runs.
		showTutorial = PlayerPrefs.GetInt ("show");
		if (showTutorial == 0)
		{
			// The tutorial places player at x 5.3, the same figure FixedUpdate's phase 11 compares
			// childplayer against.
			player.position = new Vector3(5.3f, player.position.y, player.position.z);
		}
		
		if (level != 5){
			rightRange = 5.5f;
		}
		else if (level == 5){
			rightRange = 7.4f;
		}
		
		tilt = 0;
		
		// Each listed bike sets forward, boost and sideways speeds plus a matching health and
		// stamina value (18, 21, 24 or 30) in whichever scene is loaded; any other bikeCount
		// leaves all three speeds at their default of zero and the statics unchanged.
		if (bikeSelection.bikeCount == 2)
		{
		  normalSpeed = 1.2f;
		  boostSpeed = 2f;
		  tiltSpeed = 10f;

	      if (Application.loadedLevelName.Equals ("heavybikeGame"))
	      {
			endlessmodeGraphics.MAX_HEALTH = 18f;
		    endlessmodeGraphics.INITIAL_HEALTH = 18;
			endlessTallguyControl.staminaBarCounter = 18;
		  }
	      else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment"))
	      {
	      	graphicsStyle.MAX_HEALTH = 18f;
	      	graphicsStyle.INITIAL_HEALTH = 18;
			tallguyControls.staminaBarCounter = 18;
	      }
		}
		else if (bikeSelection.bikeCount == 4)
		{
		  normalSpeed = 1.4f;
		  boostSpeed = 2.2f;
		  tiltSpeed = 10f;
		
	      if (Application.loadedLevelName.Equals ("heavybikeGame"))
	      {
			endlessmodeGraphics.MAX_HEALTH = 21f;
		    endlessmodeGraphics.INITIAL_HEALTH = 21;
			endlessTallguyControl.staminaBarCounter = 21;
		  }
	      else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment"))
	      {
	      	graphicsStyle.MAX_HEALTH = 21f;
	      	graphicsStyle.INITIAL_HEALTH = 21;
			tallguyControls.staminaBarCounter = 21;
	      }
		}
		else if (bikeSelection.bikeCount == 9)
		{
		  normalSpeed = 1.8f;
		  boostSpeed = 2.6f;
		  tiltSpeed = 14f;
		
	      if (Application.loadedLevelName.Equals ("heavybikeGame"))
	      {
			endlessmodeGraphics.MAX_HEALTH = 24f;
		    endlessmodeGraphics.INITIAL_HEALTH = 24;
			endlessTallguyControl.staminaBarCounter = 24;
		  }
	      else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment"))
	      {
	      	graphicsStyle.MAX_HEALTH = 24f;
	      	graphicsStyle.INITIAL_HEALTH = 24;
			tallguyControls.staminaBarCounter = 24;
	      }
		}
		else if (bikeSelection.bikeCount == 10)
		{
		  normalSpeed = 2f;
		  boostSpeed = 2.6f;
		  tiltSpeed = 16f;
		
	      if (Application.loadedLevelName.Equals ("heavybikeGame"))
	      {
		    endlessmodeGraphics.MAX_HEALTH = 30f;
		    endlessmodeGraphics.INITIAL_HEALTH = 30;
			endlessTallguyControl.staminaBarCounter = 30;
		  }
	      else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment"))
	      {
	      	graphicsStyle.MAX_HEALTH = 30f;
	      	graphicsStyle.INITIAL_HEALTH = 30;
			tallguyControls.staminaBarCounter = 30;
	      }
		}
	}

	void Update (){
		
		// Forward motion is a fixed distance per frame, not scaled by time, so the distance
		// covered per second follows the frame rate; for example, normalSpeed 1.2 at 60 frames per
		// second gives 72 units per second.
		if (showTutorial == 1)
		{
	    if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment"))
	    {
	       if (graphicsStyle.gameMode == "Idle")
	       {
		    if (tallguyControls.startGame && !tallguyControls.isdead && !childplayer.GetComponent<tallguyControls>().crash)
	        {
	        	player.Translate(Vector3.left*normalSpeed);
	        } 
	       }      
	    }
		
		else if (Application.loadedLevelName.Equals ("heavybikeGame")) 
		{
		   if (endlessmodeGraphics.gameMode == "Idle")
		   {  
		     // This check and the next differ only in boostbool, so at most one Translate runs per
		     // frame: boostSpeed while boosting, normalSpeed otherwise.
		     if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !childplayer.GetComponent<endlessTallguyControl>().crash && !endlessTallguyControl.timeover && !childplayer.GetComponent<endlessTallguyControl>().boostbool){
			    player.Translate(Vector3.left * normalSpeed);
			   }
			   
			 if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !childplayer.GetComponent<endlessTallguyControl>().crash && !endlessTallguyControl.timeover && childplayer.GetComponent<endlessTallguyControl>().boostbool){
			    player.Translate(Vector3.left * boostSpeed);
			 }
		   }	   
		}
		}
		// tutorial
		else if (showTutorial==0)
		{
		  if (Application.loadedLevelName.Equals ("heavybikeGame"))
		  {
		   if (endlessmodeGraphics.gameMode == "Idle")
		   {
		   // Tutorial forward motion ignores the chosen bike, uses fixed speeds of 1.2 and 2, and
		   // stops whenever FixedUpdate sets demoMode to pause.
		   if (tutorialScript.demoMode == "play")
		    {
			 if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !childplayer.GetComponent<endlessTallguyControl>().crash && !endlessTallguyControl.timeover && !childplayer.GetComponent<endlessTallguyControl>().boostbool){
			    player.Translate(Vector3.left * 1.2f);
			 }
	     	 if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !childplayer.GetComponent<endlessTallguyControl>().crash && !endlessTallguyControl.timeover && childplayer.GetComponent<endlessTallguyControl>().boostbool){
		      player.Translate(Vector3.left * 2f);
		     }
		    }
		   }
		}
	 }
	}

	void FixedUpdate (){
	
	    // Steering moves this object's own transform, while the bounds are read from childplayer's
	    // world x.
	    if (showTutorial == 0)
		{	
	      if (Application.loadedLevelName.Equals ("heavybikeGame"))
	      {
	       if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !childplayer.transform.GetComponent<endlessTallguyControl>().crash && !endlessTallguyControl.timeover)
	       {
	  	    if (Application.isEditor)
	        {
		      dir = Vector3.zero;
	          // The Horizontal axis stays within -1 to 1, so the Normalize below leaves dir
	          // unchanged in the editor.
	          dir.y = -Input.GetAxis("Horizontal");
	          if (dir.sqrMagnitude > 1f) dir.Normalize();
		      dir *= Time.smoothDeltaTime;
		
		      // In phase 12, once childplayer is past x 1, the demo pauses on any step without
		      // positive dir.y; the next block sets play again as soon as dir.y turns positive.
		      if (tilt == 12){
		      	if (childplayer.position.x > 1f && dir.y <= 0f){
		      		tutorialScript.demoMode = "pause";
		      	}
		      }
			  
		      if (tilt == 12 && childplayer.position.x > 0.3f){
                  if (dir.y > 0f){
		      		tutorialScript.demoMode = "play";
		            transform.Translate(dir*10f);
		      	  }
		      }
		      else if (tilt == 11 && childplayer.position.x < 5.35f){
                 // Reached only for x below 5.35; only negative dir.y is applied, so this phase
                 // cannot push the other way.
                 if (dir.y < 0f){
		            transform.Translate(dir*10f);
		      	 }
		      }
		      else if (tilt == 11 && childplayer.position.x >= 5.3f){
                 // This branch only sees x of 5.35 or more, because smaller x is taken by the
                 // branch above.
                 if (setOnce == false){
		      		tutorialScript.startTilt = true;
		      		tutorialScript.changeOnce = true;
		      		setOnce = true;
		      	 }
		      }
		      else if (tilt == 12){
		        // Reached only when x is 0.3 or less, because larger x is taken by the first phase
		        // 12 branch, so the x <= 1 test always holds here.
		        if (childplayer.position.x <= 1f && setOnce == true){
		      		tutorialScript.startTilt = false;
		      		tutorialScript.changeOnce = true;
		      		setOnce = false;
		      	}
		      }
		     } else {
		     dir = Vector3.zero;
	          // Accelerometer x can exceed 1, so it is capped: an x of 1.5 gives dir.y -1.5,
	          // normalized to -1, times a smoothDeltaTime of 0.02 gives -0.02, and tiltSpeed 10
	          // makes a step of -0.2.
	          dir.y = -Input.acceleration.x;
	          if (dir.sqrMagnitude > 1f) dir.Normalize();
		      dir *= Time.smoothDeltaTime;
		
		      if (tilt == 12){
		      	// A small 0.02 margin absorbs accelerometer noise, so a phone held nearly level
		      	// still counts as not steering left.
		      	if (childplayer.position.x > 1f && dir.y <= 0.02f){
		      		tutorialScript.demoMode = "pause";
		      	}
		      }
			  
		      if (tilt == 12 && childplayer.position.x > 0.3f){
                  if (dir.y > 0f){
		      		tutorialScript.demoMode = "play";
		            // On a device the phase 12 step multiplier is 20, against 10 in the editor;
		            // phase 11 uses 10 in both.
		            transform.Translate(dir*20f);
		      	  }
		      }
		      else if (tilt == 11 && childplayer.position.x < 5.35f){
                 if (dir.y < 0f){
		            transform.Translate(dir*10f);
		      	 }
		      }
		      else if (tilt == 11 && childplayer.position.x >= 5.3f){
                 if (setOnce == false){
		      		tutorialScript.startTilt = true;
		      		tutorialScript.changeOnce = true;
		      		setOnce = true;
		      	 }
		      }
		      else if (tilt == 12){
		        if (childplayer.position.x <= 1f && setOnce == true){
		      		tutorialScript.startTilt = false;
		      		tutorialScript.changeOnce = true;
		      		setOnce = false;
		      	}
		      }
		     }  
	       }	
	      }
		} //Tutorial
		
		else if (showTutorial == 1)
		{
	    if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment"))
	    {
		   if (tallguyControls.startGame && !tallguyControls.isdead && !childplayer.GetComponent<tallguyControls>().crash && !tallguyControls.lapCompletebool){
		 
		    // Both wheels spin at 700 degrees per second about local z, only while the run is
		    // live.
		    wheelFL.Rotate (0, 0, 700 * Time.deltaTime);
	        wheelRL.Rotate (0, 0, 700 * Time.deltaTime);  
		 
		    if (Application.isEditor)
	        {
		      dir = Vector3.zero;
	          dir.y = -Input.GetAxis("Horizontal");
	          if (dir.sqrMagnitude > 1f) dir.Normalize();
		      dir *= Time.smoothDeltaTime;
		  
		      // Between 0.3 and rightRange any step applies; at or past rightRange only positive
		      // dir.y, and at or below 0.3 only negative dir.y, so each edge blocks one sign and
		      // an x of exactly 0.3 falls to the third check.
		      if (childplayer.position.x < rightRange){
		        if (childplayer.position.x > 0.3f)
		        transform.Translate(dir*tiltSpeed);
		      }     
		      if (childplayer.position.x >= rightRange && dir.y > 0)
		      transform.Translate(dir*tiltSpeed);
		      if(childplayer.position.x <= 0.3f && dir.y < 0)
		      transform.Translate(dir*tiltSpeed);   
	        } else {
		  	  dir = Vector3.zero;
	          dir.y = -Input.acceleration.x;
	          if (dir.sqrMagnitude > 1f) dir.Normalize();
		      dir *= Time.smoothDeltaTime;
		  
		      if (childplayer.position.x < rightRange){
		        if (childplayer.position.x > 0.3f)
		        transform.Translate(dir*tiltSpeed);
		      }     
		      if (childplayer.position.x >= rightRange && dir.y > 0){
		        transform.Translate(dir*tiltSpeed);
		      } 
		      if(childplayer.position.x <= 0.3f && dir.y < 0){
		      transform.Translate(dir*tiltSpeed); 
		      }  
		    }
		   }  
	       } 
		
		else if (Application.loadedLevelName.Equals ("heavybikeGame"))
		{
		   // heavybikeGame bounds steering with a fixed 5.5 rather than rightRange, so level 5's
		   // wider range does not apply in this scene.
		   if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !childplayer.transform.GetComponent<endlessTallguyControl>().crash && !endlessTallguyControl.timeover){
		    
			wheelFL.Rotate (0, 0, 700 * Time.deltaTime);
	        wheelRL.Rotate (0, 0, 700 * Time.deltaTime);      
		   
		   if (Application.isEditor)
	       {
		      dir = Vector3.zero;
	          dir.y = -Input.GetAxis("Horizontal");
	          if (dir.sqrMagnitude > 1f) dir.Normalize();
		      dir *= Time.smoothDeltaTime;
		  
		    if (childplayer.position.x < 5.5f){
		    if (childplayer.position.x > 0.3f)
		      transform.Translate(dir*tiltSpeed);
		    }     
		    if (childplayer.position.x >= 5.5f && dir.y > 0)
		      transform.Translate(dir*tiltSpeed);
		    if (childplayer.position.x <= 0.3f && dir.y < 0)
		      transform.Translate(dir*tiltSpeed);
	       } else {
		     dir = Vector3.zero;
	          dir.y = -Input.acceleration.x;
	          if (dir.sqrMagnitude > 1f) dir.Normalize();
		      dir *= Time.smoothDeltaTime;
		  
		    if (childplayer.position.x < 5.5f){
		    if (childplayer.position.x > 0.3f)
		      transform.Translate(dir*tiltSpeed);
		    }     
		    if (childplayer.position.x >= 5.5f && dir.y > 0)
		      transform.Translate(dir*tiltSpeed);
		    if (childplayer.position.x <= 0.3f && dir.y < 0)
		      transform.Translate(dir*tiltSpeed);  
		   }
		  }
		 }
	   }
  }
}
