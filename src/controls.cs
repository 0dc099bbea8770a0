using UnityEngine;

/// <summary>
/// The endless rival "opponentFatguy", twin of the "opponentTallguys" rider that Opponentendless drives.
/// </summary>
public class controls : Opponentendless {
}
