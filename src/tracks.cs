/*
 * Lays out a knockout course once, at scene start. The saved knockout level sets the piece count
 * and moves the three lap markers. Prefabs are then instantiated end to end along z, with index 0
 * on odd slots and a random index from 1 to 3 on even slots.
 */
using UnityEngine;

public class tracks : MonoBehaviour {
	//Script to instantiate tracks either in a line or randomly

	public static AudioSource audioSource;

	GameObject FirstTrack;
	GameObject SecondTrack;
	Vector3 position = new Vector3 (3.2f, 0, 0);
	float endPoint = 35.25512f;
	float trackLength = 1060.797f;
	int level;
	int totaltracks;

	public Transform finalLap, lapComplete, snowEnterance;
	public GameObject[] Track = new GameObject[5];

	void Start () {

		//setting variables for each level
		level = PlayerPrefs.GetInt ("KnockOutLevel");

		if(level==1){
			// Levels 1 to 5 give 1 to 5 pieces here. Any other value leaves totaltracks at 0.
			totaltracks = 1;

			//placing each object of track in respective level
			finalLap.position = new Vector3(2.46643f, 0,3219.242f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 3241.802f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 3594.270f);
		}else if(level ==2){
			totaltracks = 2;
			
			finalLap.position = new Vector3(2.46643f, 0,4287.972f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 4310.532f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 4663.000f);
		}else if(level ==3){
			totaltracks = 3;
			
			finalLap.position = new Vector3(2.46643f, 0,5340.62f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 5310.54f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 5697.947f);
		}else if(level ==4){
			totaltracks = 4;
			
			finalLap.position = new Vector3(2.46643f, 0,6411.313f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 6382.227f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 6702.437f);
		}else if(level ==5){
			totaltracks = 5;
			
			finalLap.position = new Vector3(2.46643f, 0, 7462.017f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f,7441.958f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 7820.888f);
		}

		//instantiating track pieces randomly
		for (int i = 0; i <= totaltracks; i++) {
			// This draw is always replaced by the branch below.
			int trackIndex = Random.Range (0, 3);
			if(i==1 || i==3 || i==5 || i==7){
				trackIndex = 0;
			}else{
				// The integer Random.Range excludes 4, so this picks index 1, 2 or 3, and slot 4
				// of Track is never used.
				trackIndex = Random.Range(1,4);
			}
			// The first piece lands at 35.25512 + 1060.797 = 1096.05212, and level 1 adds a second
			// at 2156.84912.
			endPoint += trackLength;
			Instantiate ((GameObject)Track.GetValue (trackIndex), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
		}


	}
}
