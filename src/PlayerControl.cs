using UnityEngine;

public class PlayerControl : MonoBehaviour {
	public static bool startGame, isdead, emptyStamina, carCrash, lost;
	public static int score, cash, staminaBarCounter, high;
	public static float distance;
	public bool crash, boostbool, isAttacking, lapCompletebool;
	public int attackCount;
}
