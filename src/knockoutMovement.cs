using UnityEngine;

/// <summary>
/// Read by opponentTranslate. Nothing sets them, so rivals keep riding while the player is down.
/// </summary>
public class knockoutMovement : MonoBehaviour {
	public static bool enter;
	public static bool rightenter;
}
