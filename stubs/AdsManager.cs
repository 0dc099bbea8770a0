// The plain stand-in for the ad services (banner and interstitial ads): they are not rebuilt here.
// Each call prints one line saying which ad the game asked for.
using UnityEngine;

public class AdsManager {
	public static void ShowBanner () { Debug.Log ("ad stand-in: banner shown"); }
	public static void HideBanner () { Debug.Log ("ad stand-in: banner hidden"); }
	public static void ShowAdmobInterstitial () { Debug.Log ("ad stand-in: AdMob interstitial shown"); }
	public static void ShowUnityInterstitial () { Debug.Log ("ad stand-in: Unity interstitial shown"); }
}
