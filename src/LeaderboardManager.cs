/*
 * Wraps Unity's Social API as a persistent singleton: one second after Awake it signs the local
 * user in, Showleaderboard opens the leaderboard UI, and pausing the app reports ScoreManager's
 * current count. Every entry point does nothing when SelectedPlateform is Amazon.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderboardManager : MonoBehaviour
{

    public static LeaderboardManager instance;

    // unity android leaderboard
    // http://docs.unity3d.com/ScriptReference/Social.ReportScore.html

    public SelectPlateform SelectedPlateform;

    public enum SelectPlateform
    {
        Amazon,
        Android,
        iOS
    }

    void Awake()
    {
        instance = this;

        DontDestroyOnLoad(this);

        // Sign-in runs one second later through a string-named Invoke, so InvokeLeaderboard must
        // keep its name.
        Invoke("InvokeLeaderboard", 1f);

    }

    void InvokeLeaderboard()
    {
        if (SelectedPlateform == SelectPlateform.Amazon)
        {
            return;
        }
        Social.localUser.Authenticate((bool success) => { });
    }

    //show leaderboard
	public void Showleaderboard()
	{
        if (SelectedPlateform == SelectPlateform.Amazon)
        {
            return;
        }
        //authenticate user:
        if (!Social.localUser.authenticated)
            Social.localUser.Authenticate((bool success) =>
            {
            //handle success or failure
            if (success) Social.ShowLeaderboardUI();
        });
        else
            Social.ShowLeaderboardUI();

    }

	// report a score for the current user
	public void ReportData (int score)
	{
        if (SelectedPlateform == SelectPlateform.Amazon)
        {
            return;
        }
		//report only if they are authenticated:
		if (Social.localUser.authenticated)
		{
			// Posts to the iOS board id when SelectedPlateform is iOS and to the Android id
			// otherwise; while the user is signed out the score is dropped, not queued.
			Social.ReportScore(score, SelectedPlateform == SelectPlateform.iOS ? Leaderboard_API.leaderboard_iOS : Leaderboard_API.leaderboard_android, (bool success) => { });
		}

	}

	void OnApplicationPause(bool pauseStatus)
	{

        if(pauseStatus){
            // Only going into pause reports a score; resuming reports nothing.
            ReportData( ScoreManager.instance.GetCurCount());


		}

	}

    void OnApplicationQuit()
    {
    }


}
