// Plain stand-ins for outside components that are not rebuilt: Unity's MotionBlur image effect
// (a renderer effect), the Etcetera phone plug-in's progress dialog (a device dialog) and the
// AdBuddiz banner (an ad service).
using UnityEngine;

public class MotionBlur : MonoBehaviour { }

public static class EtceteraAndroid
{
	public static void hideProgressDialog() { }
}

public class AdbuddizBanner
{
	static readonly AdbuddizBanner instance = new AdbuddizBanner();
	public static AdbuddizBanner GetInstance() => instance;
	public bool IsShowAds;
}
