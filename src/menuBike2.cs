using UnityEngine;

/// <summary>
/// The main menu bike that counts its stunts; bike2 changes its skin on each count.
/// </summary>
public class menuBike2 : MonoBehaviour {

	public AnimationClip race;
	public AnimationClip stunt;
	/// <summary>
	/// Static, so Start resets it. bike2 sets it back to 0 after the fourth stunt.
	/// </summary>
	public static int count;

	void Start () {
		count = 0;
		animation.Play (race.name, PlayMode.StopSameLayer);
		Invoke ("stuntOn", race.length);
	}

	void stuntOn () {
		animation.Play (stunt.name, PlayMode.StopSameLayer);
		Invoke ("stuntDone", stunt.length);
	}

	void stuntDone () {
		count++;
		stuntOn ();
	}
}
