/*
 * Holds the game's social page URL as a static string.
 */
using UnityEngine;

public class Facebook_API  {
	
	public static string osx_facebook_url = "https://www.facebook.com/pages/Diamond-Dozer-Coin-Pusher/000000000000000";



}
