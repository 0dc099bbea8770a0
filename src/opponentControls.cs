using UnityEngine;

/// <summary>
/// The knockout rival rider of sceneNewEnv, read by attackedScript.
/// </summary>
public class opponentControls : opponentControl {
}
