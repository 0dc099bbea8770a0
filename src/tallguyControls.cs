using UnityEngine;

public class tallguyControls : MonoBehaviour {
	public static bool startGame, isdead, emptyStamina, hitOnce, lapCompletebool, carCrash, lost;
	public static int score, staminaBarCounter, attackCount;
	public static float distance;
	public bool crash, isAttacking;
}
