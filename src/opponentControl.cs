using UnityEngine;

public class opponentControl : MonoBehaviour {
	public bool crashed, bikeCrashed, unstability, startRace, left, right;
	public void punchOn(){}
	public void attackOn(){}
}
