/*
 * Tracks hits a rival bike takes from the player and drives its damage, crash and recovery
 * sequence. OnCollisionEnter counts a hit only when the player is attacking, the static
 * tallguyControls.hitOnce is set and countonce is true. Each counted hit plays the unstable clip
 * and swaps the health bar texture. The third hit starts a timed crash chain through Invoke, and
 * attackedOn later restores full health and the race clip.
 */
using UnityEngine;

public class attacked : MonoBehaviour 
{
	public Transform shadow;
	public Transform healthBar;
	public AnimationClip survive;
	public AnimationClip unstable;
	public Transform leftTarget;
	public Transform rightTarget;
    public int count;
    public Transform itself;
    public  AnimationClip race;
	public Transform Player;
	bool playOnce;
	public AudioClip crashSound;
	bool countonce;
	// Use this for initialization
	void Start () 
	{
	  	count = 0;
		countonce = true;
		playOnce = true;
		healthBar.transform.renderer.material.mainTexture = Resources.Load("New-13") as Texture;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	
	}

	void unstableBike()
	{
		transform.GetComponent<opponentControl> ().unstability = false;
		countonce = true;
	}

	void settingcrash()
	{
		transform.GetComponent<opponentControl> ().bikeCrashed = true;
		// Pulls both steering targets level with the player's current z, keeping their own x and
		// y.
		leftTarget.position = new Vector3 (leftTarget.position.x, leftTarget.position.y, Player.position.z );
		rightTarget.position = new Vector3 (rightTarget.position.x, rightTarget.position.y, Player.position.z );
	}
	void OnCollisionEnter (Collision col)
	{
		opponentControl opC=transform.GetComponent<opponentControl>();
		if (col.gameObject.tag.Equals ("PlayerAttack")) 
		{
		   if(Player.GetComponent<tallguyControls>().isAttacking==true)
			{
			  // countonce blocks further hits until unstableBike runs after the unstable clip's
			  // length. hitOnce is cleared here, so another hit waits until it is set true again.
			  if (opC.crashed == false && tallguyControls.hitOnce==true && countonce == true) 
			   {
				count++;
				opC.unstability = true;
				itself.animation.Play (unstable.name, PlayMode.StopSameLayer);
				Invoke ("unstableBike", unstable.length);
				tallguyControls.hitOnce = false;
				countonce=false;
			   }
				if (count == 1) 
				{
					healthBar.transform.renderer.material.mainTexture = Resources.Load ("New-9") as Texture;
				} else if (count == 2) {
					healthBar.transform.renderer.material.mainTexture = Resources.Load ("New-1") as Texture;
				} else if (count == 3) {
					healthBar.transform.renderer.material.mainTexture = Resources.Load ("0") as Texture;
				}

				// playOnce stops extra collisions during the crash from restarting it. While
				// crashed is true no hit is counted, so count stays at 3 until attackedOn resets
				// it.
				if (count >= 3) 
				{
					
						if (playOnce == true) 
						{
							// Timings: the shadow shows from 1 s to 4.2 s, the targets move at 1.5
							// s, and recovery runs when the survive clip ends.
							Invoke ("shadowsOn", 1f);
							Invoke ("shadowsOff", 4.2f);
						  if(PlayerPrefs.GetInt("SoundOff")==0)
						   audio.PlayOneShot (crashSound);
							opC.crashed = true;
							itself.animation.Play (survive.name, PlayMode.StopSameLayer);
							Invoke ("settingcrash", 1.5f);
							Invoke ("attackedOn", survive.length);
							playOnce = false;
					  	}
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

  void attackedOn()
	{
		countonce = true;
		count = 0;
		shadow.gameObject.SetActive (false);
		transform.GetComponent<opponentControl> ().crashed = false;
		playOnce = true;
		itself.animation.Play (race.name, PlayMode.StopSameLayer);
		healthBar.transform.renderer.material.mainTexture = Resources.Load ("New-13") as Texture;
	}

}
