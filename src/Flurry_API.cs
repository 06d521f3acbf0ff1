/*
 * Static analytics app keys, one for iOS and one for Android.
 */
using UnityEngine;

public class Flurry_API  {
	
	public static string flurry_appkey_iOS = "YOUR_FLURRY_IOS_APP_KEY";
	public static string flurry_appkey_android = "YOUR_FLURRY_ANDROID_APP_KEY";

}
