using UnityEngine;

/// <summary>
/// The endless rider on the light bike ("Fatguy-on-harley_animated-FBX 1") of endlessMode. It rides
/// as endlessTallguyControl does; the two endless scenes never run together, so they share its statics.
/// </summary>
public class endlessmodeControl : endlessTallguyControl {
}
