using UnityEngine;

/// <summary>
/// *Leaderboard code for GameCenter (iOS) and GooglePlayServices (Android) Only!
/// </summary>

public class Leaderboard_API  {
	
	/// <summary>
	/// Must match the leaderboard identifier registered in Game Center for this app.
	/// </summary>
	public static string leaderboard_iOS = "com.rennerio.dozer1.LB1";
	public static string leaderboard_android = "YOUR_GOOGLE_PLAY_LEADERBOARD_ID"; //NOTE: This is the leaderboard ID as seen on Google Play, NOT the one that shows up in the editor menu
	public static string leaderboard_amazon = "paste your amazon leaderboard id here";

}
