/*
 * Spawns traffic and obstacle prefabs ahead of the player on random lanes while the static
 * gameStatus flag and handleArrow.start are both true. Start reads saved settings and maps the
 * scene name to levelID. Update picks a spawn interval from the time since scene load. When that
 * interval has passed since the last spawn, it picks a prefab index from the level or checkpoint
 * count and instantiates it.
 */
using UnityEngine;

public class TrafficManager : MonoBehaviour 
{
		public float yAxis = 1.2f;
		public Camera mainCamera;
		public Transform Player;
		public float[] xAxisLanes;
		public GameObject[] bike;
		private int index,level,levelID;
		float LevelStartTime;
		public static bool gameStatus;
		private float LastNotedTime;
		bool instantiate;
		public float range;
		int showTutorial;
	int xAxis;
	// Use this for initialization
	void Start () 
	{
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		instantiate = true;
		LevelStartTime = 0;
		LastNotedTime = 0;
		range = 0;
		gameStatus = true;
		showTutorial = PlayerPrefs.GetInt("show");
		// Scene names not listed here leave levelID at its default of 0, the same value as the
		// endless scene.
		if(Application.loadedLevelName.Equals("endlessMode"))
			levelID=0;
		else if(Application.loadedLevelName.Equals("heavybikeGame"))
			levelID=1;
		else if(Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
			levelID=2;
		else if(Application.loadedLevelName.Equals("sceneNewEnv"))
			levelID=3;

	}

	// Update is called once per frame
	void Update () 
	{
		if ((gameStatus) && (handleArrow.start)) 
		{
			LevelStartTime = Time.timeSinceLevelLoad;

			// Spawning only runs when the saved "show" value is 1. The interval shrinks over time:
			// at 30 s range is 4.5, so a vehicle appears every 4.5 s.
			if (showTutorial == 1) 
			{
					if (LevelStartTime < 8) 
					{
							range = 8f;
					}
				else if (LevelStartTime < 24 && LevelStartTime >= 8) 
					{
							range = 6f;
					} 
				else if (LevelStartTime >= 24 && LevelStartTime < 60) 
					{
							range = 4.5f;
					} 
				else if (LevelStartTime >= 60 && LevelStartTime <=100) 
					{
							range = 4f;
					} 
				else if (LevelStartTime > 100 && LevelStartTime <=130) 
					{
							range = 4f;
					}

				else if (LevelStartTime>130) 
					{
					  range=3.75f;
					}
		
			xAxis = Random.Range (0, xAxisLanes.Length);
		if (LevelStartTime - LastNotedTime >= range) 
		{
		
						// Spawns a fixed fraction of the far clip distance ahead. With
						// farClipPlane 1000 the enemy lands 400 units past the player.
						Vector3 enemenyPosition = new Vector3 (xAxisLanes[xAxis],yAxis, (Player.position.z +  mainCamera.farClipPlane / 2.5f)
				);

		     if(((levelID==2)||(levelID==3)))
			{
			  if(level==1)
				  index=Random.Range(0,4);
			  else if(level>1)
				  index=Random.Range(5,9);

			  // Once a spawn point reaches the lapComplete object's z, instantiate stays false for
			  // the rest of the scene.
			  if(enemenyPosition.z>=GameObject.Find("lapComplete").transform.position.z)
				  instantiate=false;
			}
     						
		    			    
		if(instantiate)
		{
				if((levelID==0)||(levelID==1))
				{
			         if (trackEndless.checkPoints == 0)
				       index = Random.Range (0, 4);
			         else if (trackEndless.checkPoints >= 1)
					  index = Random.Range (5, 9);
				}
				
			           GameObject go= (GameObject)Instantiate(bike[index], enemenyPosition, Quaternion.identity);
			 
			               // Clone names contain the prefab name. Car prefabs turn 270° about Y,
			               // barrels keep their rotation, and all others turn 270° about X.
			               if(go.name.Contains("Car"))
				 			    go.transform.Rotate(0,270,0);
			              else if((!go.name.Contains("barrel"))&&(!go.name.Contains("Car")))
			 			  go.transform.Rotate(270,0,0);
			 	
		        		 LastNotedTime = Time.timeSinceLevelLoad;
		 	 	 }


		}
			}
	

		}
		
}
}
