/*
 * Runs the same hit-count-and-crash logic for opponents whose movement lives in Opponentendless,
 * with health bar textures set in the Inspector instead of loaded by name. Start finds the Player
 * by tag. Each collision reads isAttacking from the controller that matches the current scene.
 * Three counted hits trigger the crash chain, and attacked then restores health and the race clip
 * and clears both crash flags.
 */
using UnityEngine;

public class attackedByOthers : MonoBehaviour 
{
	public AnimationClip survive;
	public Texture new9;
	public Texture new1;
	public Texture new0;
	public Texture new13;
	public Transform shadow;
	public Transform healthBar;
	public AnimationClip race;
	public AnimationClip unstable;
    bool playOnce;
	public Transform leftTarget;
	public Transform rightTarget;
	public Transform itself;
	public int count;
	bool countonce = true;
	public Transform Player;
	public AudioClip crashSound;
	bool attacking;
	// Use this for initialization
	void Start () 
	{
	  	countonce = true;
		count = 0;
		playOnce = true;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		healthBar.transform.renderer.material.mainTexture = new13;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnCollisionEnter (Collision col)
	{
		Opponentendless ctrls=itself.GetComponent<Opponentendless>();
		// In any other scene attacking is not updated and keeps its last value, which starts as
		// false.
		if(Application.loadedLevelName.Equals("endlessMode"))
		     attacking=Player.GetComponent<endlessmodeControl>().isAttacking;
		else if(Application.loadedLevelName.Equals("heavybikeGame"))
			 attacking= Player.GetComponent<endlessTallguyControl>().isAttacking;

		if ((col.gameObject.tag.Equals ("PlayerAttack"))&&(attacking==true))
		  {
			// No shared hit flag is checked here, so any attacking contact counts while countonce
			// is true. countonce returns only after the unstable clip has played.
			if (ctrls.crashed == false && countonce == true) 
			{
				ctrls.unstability = true;
				itself.animation.Play (unstable.name, PlayMode.StopSameLayer);
				Invoke ("unstableBike", unstable.length);
				count++;
				countonce=false;
			}
				if (count == 1) 
				{
					healthBar.transform.renderer.material.mainTexture = new9;
				} else if (count == 2) {
					healthBar.transform.renderer.material.mainTexture = new1;
				} else if (count == 3) {
					healthBar.transform.renderer.material.mainTexture = new0;
				}
				
				if (count >= 3) 
				{
					if (playOnce == true) 
					{
						ctrls.crashed = true;
						itself.animation.Play (survive.name, PlayMode.StopSameLayer);
			      		Invoke ("shadowsOn", 1f);
			       	    Invoke ("shadowsOff", 4.2f);
						// settingcrash fires halfway through the survive clip. For a 3 s clip it
						// runs at 1.5 s, and attacked runs at 3 s.
						Invoke ("settingcrash", survive.length/2);
						if(PlayerPrefs.GetInt("SoundOff")==0)
						  audio.PlayOneShot (crashSound);
						Invoke ("attacked", survive.length);
						playOnce = false;
						// count is reset at once, and crashed blocks new hits, so the bar keeps
						// the new0 texture until attacked swaps in new13.
						count = 0;
					}
				}

			}
		   }

	void shadowsOn()
	{
	shadow.gameObject.SetActive (true);
	}
	void shadowsOff()
	{
	    shadow.gameObject.SetActive (false);
	}
	void settingcrash()
	{
		itself.GetComponent<Opponentendless> ().bikeCrashed = true;
		leftTarget.position = new Vector3 (leftTarget.position.x, leftTarget.position.y, Player.position.z );
		rightTarget.position = new Vector3 (rightTarget.position.x, rightTarget.position.y, Player.position.z );
	}
	void unstableBike()
	{
		itself.GetComponent<Opponentendless> ().unstability = false;
		countonce = true;
	}

	void attacked()
	{
	 countonce = true;
     count = 0;
	 shadow.gameObject.SetActive (false);
	 itself.GetComponent<Opponentendless>().crashed=false;
	 playOnce = true;
	 itself.animation.Play (race.name, PlayMode.StopSameLayer);
		itself.GetComponent<Opponentendless> ().bikeCrashed = false;
	 healthBar.transform.renderer.material.mainTexture = new13;
	}
}
