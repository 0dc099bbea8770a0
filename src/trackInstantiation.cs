/*
 * Builds a knockout race course once, at scene start. The saved knockout level sets how many track
 * pieces to lay and where the three lap markers go. Random pieces are then instantiated end to end
 * along z, and the course length is added into distance.
 */
using UnityEngine;

public class trackInstantiation : MonoBehaviour {
	//Script to instantiate tracks randomly
	
	public static AudioSource audioSource;
	
	GameObject FirstTrack;
	GameObject SecondTrack;
	public float distance;
	Vector3 position = new Vector3 (16.58725f, 0, 0);
	float endPoint = 543.4663f;
	float trackLength = 638.875f;
	/// <summary>
	/// Only indices 0 to 2 are drawn below, because the integer Random.Range excludes its upper
	/// bound.
	/// </summary>
	public GameObject[] Track = new GameObject[4];
	int level;
	int tracks;

	public Transform finalLap, lapComplete, snowEnterance;
	
	void Start () {
		distance = 105.705f;
		level = PlayerPrefs.GetInt ("KnockOutLevel");

		//preparing trank length and turns for each bank level
		if (level == 1) {
			// Levels 1 to 5 give 6, 9, 12, 15 or 18 pieces. Any other saved value leaves tracks at
			// 0, so no pieces are laid and the markers stay where they are.
			tracks = 6;

			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 5015f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 4452.92f);
			snowEnterance.position = new Vector3 (24.14043f, 15.27667f,  4875.171f);
		} else if (level == 2) {

			tracks = 9;

			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 6932.5f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 6385.473f);
			snowEnterance.position = new Vector3 (24.14043f, 15.27667f,  6807.724f);
		} else if (level == 3) {

			tracks = 12;
			
			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 8848.5f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 8318.026f);
			snowEnterance.position = new Vector3 (24.14043f, 15.27667f,  8740.724f);
		} else if (level == 4) {

			tracks = 15;

			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 10764f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 10250.579f);
			snowEnterance.position = new Vector3 (24.14043f, 15.27667f,  10672f);
		} else if (level == 5) {
			tracks = 18;
			
			finalLap.position = new Vector3 (16.58725f, 0.07096714f, 12682f);
			lapComplete.position = new Vector3 (2.458419f, -0.879f, 12183.132f);
			snowEnterance.position = new Vector3 (24.14043f, 15.27667f,  12605f);
		}

		//spitting out bank tracks randomly
		for (int i = 0; i < tracks; i++) {
			int trackIndex = Random.Range (0, 3);
			// endPoint is advanced before each placement, so the first piece sits at 543.4663 +
			// 638.875 = 1182.3413.
			endPoint += trackLength;
			Instantiate ((GameObject)Track.GetValue (trackIndex), new Vector3 (position.x, position.y, endPoint), Quaternion.identity);
		}
		

		endPoint += trackLength; //place where the final lap is done
		// For level 1, six pieces leave endPoint at 4376.7163. One more length gives 5015.5913, so
		// distance becomes 105.705 + 5015.5913 - 127 = 4994.2963, close to the final lap marker at
		// z 5015.
		distance += (endPoint - 127f);
		endPoint += trackLength;
	}
}
