using UnityEngine;

public class gamePlayAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Clears the saved flags every frame, so a 1 never lasts past one frame of this scene.
		if (PlayerPrefs.GetInt ("gameOver") == 1) {

			PlayerPrefs.SetInt("gameOver",0);
		}

		if (PlayerPrefs.GetInt ("pause") == 1) {

			PlayerPrefs.SetInt("pause",0);
		}

	}
}
