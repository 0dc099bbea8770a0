using UnityEngine;

/// <summary>
/// The tutorial's shared flags. The tutorial runs only while PlayerPrefs "show" is 0, and
/// bikeSelection stores 1 before any race starts.
/// </summary>
public class tutorialScript : MonoBehaviour {
	public static string demoMode;
	public static bool oppoAttack;
	public static bool lifebar;
	public static bool changeOnce;
	public static bool startTilt;
	public static bool showTexture;
	public static bool showleft;
}
