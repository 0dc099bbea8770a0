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
		// The pause and end screens leave Time.timeScale at 0 as they load this scene, and its own
		// menu script is not in the source, so the one class of this project here restarts time.
		Time.timeScale = 1;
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
