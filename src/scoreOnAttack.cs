using UnityEngine;

/// <summary>
/// Scores 50 once when the endless rival it sits on is knocked down. endlessTallguyControl re-arms it.
/// </summary>
public class scoreOnAttack : MonoBehaviour {

	public Transform scorePopup;
	public Transform player;
	public static bool opponentCrashedonce;

	void Start () {
		opponentCrashedonce = true;
	}

	void Update () {
		if(GetComponent<Opponentendless>().crashed && opponentCrashedonce){
			opponentCrashedonce = false;
			endlessTallguyControl.score = endlessTallguyControl.score + 50;
			scorePopup.GetComponent<TextMesh>().text="+50";
			scorePopup.GetComponent<TextMesh>().color=new Color(253f,246f,0f,255f);
			Instantiate(scorePopup,player.position+new Vector3(0,2f,6f),Quaternion.identity);
		}
	}
}
