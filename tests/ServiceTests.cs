/*
 * Tests for the platform services and small helpers: score reporting and leaderboards through the
 * Social stub, the Google Plus share callback, aspect-ratio lookup, and panels that follow or
 * close after their objects. Results are read from what the game and stubs print to the captured
 * console.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void PauseReportsThePurseToThePlatformBoardAndTheBoardsShow()
	{
		StartGame();
		ScoreManager.instance.SetPartyCoinsCount(7);
		Host.Pause(true);
		// Android is the platform in use when none is chosen, so pausing reports the purse to the
		// Android board.
		Assert.Contains("reported 7 to " + Leaderboard_API.leaderboard_android, Output);
		LeaderboardManager.instance.SelectedPlateform = LeaderboardManager.SelectPlateform.iOS;
		Host.Pause(true);
		Find("LeaderboardManager").SendMessage("Showleaderboard");
		// Showleaderboard lists the boards the Social stub holds, so the iOS board shows the 7
		// reported at the second pause.
		Assert.Contains(Leaderboard_API.leaderboard_iOS + ": 7", Output);
	}

	[Fact]
	public void ShowleaderboardSignsInFirstAndAmazonDoesNeither()
	{
		Host.LoadScene("Loading");
		LeaderboardManager.instance.SelectedPlateform = LeaderboardManager.SelectPlateform.Amazon;
		Wait(1.1f);
		Host.Pause(true);
		Find("LeaderboardManager").SendMessage("Showleaderboard");
		// With Amazon chosen, neither the pause nor Showleaderboard reaches Social: no sign-in,
		// report or listing.
		Assert.DoesNotContain("Social", Output);
		Assert.DoesNotContain("Leaderboards", Output);

		LeaderboardManager.instance.SelectedPlateform = LeaderboardManager.SelectPlateform.Android;
		Find("LeaderboardManager").SendMessage("Showleaderboard");
		// Sign-in must be printed before the board listing.
		Assert.Matches("signed in(.|\n)*Leaderboards:", Output);
	}

	[Fact]
	public void ShareResultReachesTheAttachedCallbackAsBoolParseReadsIt()
	{
		Host.LoadScene("Loading");
		GameObject listener = Find("AN_PlusShareListener");
		// Sent before any callback is attached, the result is dropped without error.
		listener.SendMessage("OnPlusShareCallback", "true");
		bool? shared = null;
		listener.GetComponent<AN_PlusShareListener>().AttachBuilderCallback(result => shared = result.IsSucceeded);
		// bool.Parse ignores case, so "TRUE" and "False" are read, and "yes" throws
		// FormatException out through SendMessage.
		listener.SendMessage("OnPlusShareCallback", "TRUE");
		Assert.True(shared);
		listener.SendMessage("OnPlusShareCallback", "False");
		Assert.False(shared);
		Assert.Throws<FormatException>(() => listener.SendMessage("OnPlusShareCallback", "yes"));
	}

	[Fact]
	public void AspectRatioIsFoundByEveryOverloadAndNamesTheScreen()
	{
		Assert.Equal(new Vector2(16, 9), AspectRatio.GetAspectRatio(1920, 1080));
		Assert.Equal(new Vector2(9, 16), AspectRatio.GetAspectRatio(new Vector2(1080, 1920)));
		Assert.Equal(new Vector2(16, 9), AspectRatio.GetAspectRatio(1920, 1080, true));
		Assert.Equal(new Vector2(9, 16), AspectRatio.GetAspectRatio(new Vector2(1080, 1920), true));
		// Only two of the four calls print the ratio.
		Assert.Equal(2, Regex.Matches(Output, "Aspect ratio is").Count);
		// ScreenResolution follows the current Screen size: 1080 by 1920 at start, 1920 by 1080
		// after SetResolution.
		Assert.Equal("9:16", TransformFormat.ScreenResolution);
		Screen.SetResolution(1920, 1080, true);
		Assert.Equal("16:9", TransformFormat.ScreenResolution);
	}

	[Fact]
	public void PanelsFollowTheirObjectAndCloseAfterEachShowing()
	{
		StartGame();
		GameObject viewer = Find("PrizeViewer");
		viewer.SetActive(true);
		Assert.True(Find("PrizeShelf").activeSelf);
		viewer.SetActive(false);
		Assert.False(Find("PrizeShelf").activeSelf);

		GameObject levelUp = Find("LevelUp");
		// Run twice to show that LevelUp closes after about three seconds on each showing, not
		// only the first.
		for (int showing = 0; showing < 2; showing++)
		{
			levelUp.SetActive(true);
			Wait(2.9f);
			Assert.True(levelUp.activeSelf);
			Wait(0.2f);
			Assert.False(levelUp.activeSelf);
		}

		GameObject labelled = new GameObject("Labelled");
		labelled.AddComponent<UILabel>();
		labelled.AddComponent<prizeLabel>();
		new GameObject("Unlabelled").AddComponent<prizeLabel>();
		Host.Frame(1f / 30);
		// Only the object with no UILabel logs the error, once.
		Assert.Single(Regex.Matches(Output, "Could not get component label"));
	}
}
