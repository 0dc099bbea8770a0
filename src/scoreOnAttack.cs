using UnityEngine;

/// <summary>
/// Scores 50 once when the endless rival it sits on is knocked down. endlessTallguyControl re-arms it.
/// </summary>
public class scoreOnAttack : MonoBehaviour {

	public Transform scorePopup;
	public Transform player;
	public static bool opponentCrashedonce;
	private bool wasCrashed;

	void Start () {
		opponentCrashedonce = true;
	}

	void Update () {
		// Scores when the rider goes down, not while it stays down: the attack that knocked it
		// down re-arms opponentCrashedonce a second later, before the rider is up again.
		bool crashed = GetComponent<Opponentendless>().crashed;
		if(crashed && !wasCrashed && opponentCrashedonce){
			opponentCrashedonce = false;
			endlessTallguyControl.score = endlessTallguyControl.score + 50;
			scorePopup.GetComponent<TextMesh>().text="+50";
			scorePopup.GetComponent<TextMesh>().color=new Color(253f,246f,0f,255f);
			Instantiate(scorePopup,player.position+new Vector3(0,2f,6f),Quaternion.identity);
		}
		wasCrashed = crashed;
	}
}
