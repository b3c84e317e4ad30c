/*
 * On Android only, starts AdMob with the publisher id and a Flurry session with logging, picking
 * one of two Flurry keys by the inspector flag. Other platforms skip both.
 */
using UnityEngine;

public class preLoad_androidScript : MonoBehaviour {

	string adMobPubliserId = "YOUR_ADMOB_PUBLISHER_ID";
	public bool isAmazonVersion;
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android && isAmazonVersion){
			AdMobAndroid.init( adMobPubliserId );
			FlurryAndroid.onStartSession( "YOUR_FLURRY_API_KEY_AMAZON" );
			FlurryAndroid.setLogEnabled(true);
		}
		else if(Application.platform == RuntimePlatform.Android && !isAmazonVersion){
			AdMobAndroid.init( adMobPubliserId );
			FlurryAndroid.onStartSession( "YOUR_FLURRY_API_KEY" );
			FlurryAndroid.setLogEnabled(true);
		}

	}
}
