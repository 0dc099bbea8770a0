/*
 * Counts hits and runs the crash sequence for opponents driven by opponentControls, triggered by
 * PlayerAttack contacts while PlayerControl reports an attack. A hit that lands during the
 * opponent's own punch or attack clip first calls back into opponentControls, and then the count
 * logic runs. Each counted hit plays the unstable clip. Three hits switch the health bar to the
 * empty texture and start the timed crash, and attacked restores the opponent.
 */
using UnityEngine;

public class attackedScript : MonoBehaviour 
{
	public AnimationClip survive;
	public AnimationClip unstable;
	public Transform healthBar;
	public Transform shadow;
	public AnimationClip race;
	public Transform leftTarget;
	public Transform rightTarget;
	bool playOnce;
	public Transform itself;
	public int count;
	public Transform Player;
	public AudioClip crashSound;
	bool countonce;
	void Start () 
	{
		count = 0;
		playOnce = true;
		countonce = true;
		// count was just set to 0, so the full-health texture is always loaded at start.
		if (count== 0) 
		{
			healthBar.transform.renderer.material.mainTexture = Resources.Load("New-13") as Texture;
		}
	}
	void Update () 
	{
	}
	void OnCollisionEnter (Collision col)
	{
		opponentControls opC=transform.GetComponent<opponentControls>();
		if (col.gameObject.tag.Equals ("PlayerAttack")) 
		{
		    if(Player.GetComponent<PlayerControl>().isAttacking==true)
			{
				// These callbacks run before the hit is counted, so opponentControls is told which
				// clip was playing when the hit landed.
				if(transform.animation.IsPlaying("punch"))
				  transform.GetComponent<opponentControls>().punchOn();

				if(transform.animation.IsPlaying("attack"))
				  transform.GetComponent<opponentControls>().attackOn();

			    if (opC.crashed == false && countonce == true) 
			    {
				  opC.unstability = true;
				  itself.animation.Play (unstable.name, PlayMode.StopSameLayer);
				  Invoke ("unstableBike", unstable.length);
				  count++;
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

				if (count >= 3) 
				{
					if (playOnce == true) 
					{
						opC.crashed = true;
						Invoke ("shadowsOn", 1f);
						Invoke ("shadowsOff", 4.2f);
						itself.animation.Play (survive.name, PlayMode.StopSameLayer);
						Invoke ("settingcrash", 1.5f);
						if(PlayerPrefs.GetInt("SoundOff")==0)
						 audio.PlayOneShot (crashSound);
						// Recovery runs when the survive clip ends. Until then crashed blocks
						// further counted hits.
						Invoke ("attacked", survive.length);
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
		void  settingcrash()

		{
			transform.GetComponent<opponentControls> ().bikeCrashed = true;
			// The two targets get different z offsets from the player, 0.009 and 0.011, so their z
			// values stay apart.
			leftTarget.position = new Vector3(leftTarget.position.x,leftTarget.position.y,Player.position.z+0.009f);
			rightTarget.position = new Vector3(rightTarget.position.x,rightTarget.position.y,Player.position.z+0.011f);
		}	
    void unstableBike()
	{
	transform.GetComponent<opponentControls> ().unstability = false;
		countonce = true;
	}
	void attacked() 
	{
	   count=0;
	   countonce = true;
		shadow.gameObject.SetActive (false);
		transform.GetComponent<opponentControls>().crashed=false;
		playOnce = true;
		itself.animation.Play (race.name, PlayMode.StopSameLayer);
		healthBar.transform.renderer.material.mainTexture = Resources.Load ("New-13") as Texture;

	}
}
