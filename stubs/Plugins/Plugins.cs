// Plain stand-ins for the Android ad and analytics plug-ins and two renderers (an image effect and
// the skid marks): the services are not rebuilt here; the plug-ins print each call.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey) { Debug.Log("Flurry onStartSession " + apiKey); }
	public static void setLogEnabled(bool enabled) { Debug.Log("Flurry setLogEnabled " + enabled); }
	public static void logEvent(string eventName, bool timed) { Debug.Log("Flurry logEvent " + eventName + (timed ? " (timed)" : "")); }
	public static void onEndSession() { Debug.Log("Flurry onEndSession"); }
}

public static class AdMobAndroid
{
	public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }
}

public class BlurEffect : MonoBehaviour { }

public class Skidmarks : MonoBehaviour
{
	public void CleanUp() { }
}
