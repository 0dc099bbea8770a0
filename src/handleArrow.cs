using UnityEngine;

/// <summary>
/// The race-start signal: the arrow shows until the player's first touch starts the race.
/// </summary>
public class handleArrow : MonoBehaviour {

	public Texture arrow;
	/// <summary>
	/// Static, so Start clears it on every scene load.
	/// </summary>
	public static bool start;

	void Start () {
		start = false;
	}

	void Update () {
		if(!start && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began){
			start = true;
		}
	}

	void OnGUI () {
		if(!start){
			GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.3f, Screen.width*0.2f, Screen.height*0.3f), arrow);
		}
	}
}
