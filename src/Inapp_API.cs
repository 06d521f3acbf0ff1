/*
 * Holds store product identifiers for four coin packs and the ad-removal purchase as static
 * strings.
 */
using UnityEngine;

public class Inapp_API  {
	
	public static string inapp_100coins1 = "com.rennerio.dozer2.CP100";
	public static string inapp_350coins2 = "com.rennerio.dozer2.CP350";
	public static string inapp_750coins3 = "com.rennerio.dozer2.CP750";
	public static string inapp_1200coins4 = "com.rennerio.dozer2.CP1200";
	public static string inapp_removeads1 = "com.talritra.dozerfrenzy.removead";


}
