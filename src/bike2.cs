/*
 * Animates a showcase bike: it plays the race clip, then a stunt, then loops the racing clip, and
 * repaints the rider texture to match menuBike2.count. The static start flag lets one count change
 * trigger a single mirrored turn followed by a stunt. Once the flag is cleared, later count
 * changes only swap the texture.
 */
using UnityEngine;

public class bike2 : MonoBehaviour 
{
	public AnimationClip race;
	public AnimationClip stunt;
	Vector3 dir;
	public static bool start;
	public Transform bike2Appear;
	public AnimationClip racing;
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	void Start () 
	{
		start = true;
		transform.animation.Play (race.name, PlayMode.StopSameLayer);
		Invoke ("translate", race.length+0.8f);
	}
	
	void Update ()
	 {
		if (menuBike2.count == 1)
		   {
				transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t01") as Texture;
				if (start)
				   {
						Vector3 localScale = transform.localScale;
						// Mirroring x here and again in translate two seconds later returns the
						// bike to its earlier facing before the stunt plays.
						localScale.x *= -1;
						transform.localScale = localScale;
						Invoke ("translate", 2f);
						start = false;
				    }
	      }

		if (menuBike2.count == 2)
		   {
			transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t06") as Texture;
				if (start) {
					Vector3 localScale = transform.localScale;
					localScale.x *= -1;
					transform.localScale = localScale;
					stunt = stunt3;
					Invoke ("translate", 2f);
					start = false;
				     }	
			  }

		if (menuBike2.count == 3) 
	      {
				transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t04") as Texture;
			 if (start) 
			    {
					Vector3 localScale = transform.localScale;
					localScale.x *= -1;
					transform.localScale = localScale;
					Invoke ("translate", 2f);
					start = false;
		         }	
		}

		if (menuBike2.count ==4) 
		   {
				transform.FindChild ("biker-v3").transform.renderer.material.mainTexture = Resources.Load ("biker_t09") as Texture;
				// Count 4 wraps the shared counter back to 0, so its texture is set once, while
				// counts 1 to 3 reload theirs every frame.
				menuBike2.count = 0;
				if (start) 
				   {
					Vector3 localScale = transform.localScale;
					localScale.x *= -1;
				    transform.localScale = localScale;
					stunt = stunt2;
					Invoke ("translate", 2f);
					start = false;
	               }
	      }
		}

		void translate()
		{
			Vector3 localScale = transform.localScale;
			localScale.x *= -1;
			transform.localScale = localScale;
			transform.animation.Play (stunt.name, PlayMode.StopSameLayer);
			Invoke ("raceOn", stunt.length);
		}
		void raceOn()
		{
			transform.animation.Play (racing.name, PlayMode.StopSameLayer);
			// Loop is set on the whole Animation component, so clips played on it afterwards also
			// default to looping.
			transform.animation.wrapMode = WrapMode.Loop;
		}
}
