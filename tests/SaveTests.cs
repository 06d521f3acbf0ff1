/*
 * Tests for saving on pause and quit, restoring on start, the purse refill for time away, and the
 * one-time import of an old key=value save. SaveAway saves through Host.Quit and then rewrites
 * only the LastExitTime field of PlayerData.txt, so a following Restart reads a save made that
 * many seconds earlier.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	string SavePath
	{
		get { return Path.Combine(DataFolder, "PlayerData.txt"); }
	}

	string OldSavePath
	{
		get { return Path.Combine(DataFolder, "PlayerPrefs.txt"); }
	}

	static ScoreData Score
	{
		get { return ScoreManager.instance.GetScoreData(); }
	}

	// Saves with this purse, then moves the last exit that far back.
	void SaveAway(string coins, int seconds)
	{
		ScoreManager.instance.SetScoreLoadData(new ScoreData { Level = "3", CoinsCount = coins, Score = "250" });
		Host.Quit();
		string away = DateTime.Now.AddSeconds(-seconds).ToString();
		// The lazy pattern stops at the first closing quote, so only the time value is replaced;
		// DateTime.ToString uses the current culture, and the save is read back with that same
		// culture.
		File.WriteAllText(SavePath, Regex.Replace(File.ReadAllText(SavePath), "\"LastExitTime\": \".*?\"", "\"LastExitTime\": \"" + away + "\""));
	}

	[Fact]
	public void PauseAndQuitSaveTheGame()
	{
		// FirstPlay is true before any save file exists; once the save is deleted and Quit writes
		// it again, it turns false.
		Assert.True(new SaveManager().FirstPlay());
		StartGame();
		Host.Collide(Find("Normal"), Find("Receivecoin_Bet"));
		Host.Frame(1f / 30);
		GameManager.instance.Mute = true;
		GameManager.instance.SetPauseTime(12.5f);
		Prizes(4).SubType3List = 2;
		Host.Pause(true);

		UserData1 data = new SaveManager().LoadData();
		Assert.Equal((true, 12.5f, "1", "1", "1"), (data.Mute, data.PauseTime, data.Level, data.CoinsCount, data.Score));
		Assert.InRange((DateTime.Now - Convert.ToDateTime(data.LastExitTime)).TotalSeconds, -1, 5);
		Assert.Equal(10, data.PrizeCollection.SubTypeList.Count);
		Assert.Equal(2, data.PrizeCollection.SubTypeList[4].SubType3List);
		// After the one normal coin is collected, four coins remain; the giant coin (type 9) is
		// third.
		Assert.Equal(new[] { 0, 0, 9, 6 }, data.Coins.Select(c => c.CoinType));
		CoinData giant = data.Coins[2];
		Assert.Equal((1f, 0.1f, 0f, 1f), (giant.PositionX, giant.PositionY, giant.PositionZ, giant.RotationW));

		File.Delete(SavePath);
		Host.Quit();
		Assert.False(new SaveManager().FirstPlay());
	}

	[Fact]
	public void StartBringsTheSaveBackAndRefillsThePurseForTheTimeAway()
	{
		StartGame();
		GameManager.instance.Mute = true;
		Prizes(4).SubType3List = 2;
		SaveAway("10", 1000);
		Restart();
		Assert.True(GameManager.instance.Mute);
		// 1000 seconds away add three coins to the saved 10.
		Assert.Equal(("3", "13", "250"), (Score.Level, Score.CoinsCount, Score.Score));
		Assert.Equal(0.5f, Find<UISlider>("LevelBar").value, 4);
		Assert.Equal(2, Prizes(4).SubType3List);
		// All five starting coins come back, none having been collected.
		Assert.Equal(5, GameManager.instance.CoinsList.Count);
		CoinBase giant = Find<CoinBase>("GiantCoin(Clone)");
		Assert.Equal(new Vector3(1, 0.1f, 0), giant.transform.position);
		Assert.True(giant.soundIsPlay);
	}

	[Fact]
	public void TimeAwayNeverFillsThePursePastForty()
	{
		StartGame();
		SaveAway("38", 1000);
		Restart();
		// 38 is filled only to 40, while a saved 45 above that limit is kept, not cut.
		Assert.Equal("40", Score.CoinsCount);
		SaveAway("45", 100000);
		Restart();
		Assert.Equal("45", Score.CoinsCount);
	}

	[Fact]
	public void OldSaveIsReadThroughPlayerPrefsThenDeleted()
	{
		File.WriteAllLines(OldSavePath, new[]
		{
			"mute=1", "coin_count=2", "level=3", "available_coins=25", "score=250",
			"coin0_cointype=0", "coin0_posx=1.5", "coin0_roty=0.7071068", "coin0_rotw=0.7071068",
			"coin1_cointype=10", "coin1_prizetype=2", "coin1_prizesubtype=1", "prize2_1=4",
		});
		StartGame();
		Assert.True(GameManager.instance.Mute);
		Assert.Equal(("3", "25", "250"), (Score.Level, Score.CoinsCount, Score.Score));
		Transform coin = Find("Normal(Clone)").transform;
		Assert.Equal(1.5f, coin.position.x);
		// The saved rotation (0, 0.7071068, 0, 0.7071068) is a quarter turn about y, giving 90
		// degrees.
		Assert.Equal(90f, coin.rotation.eulerAngles.y, 2);
		// Saved prize type 2 and subtype 1 are zero-based: they make Prize3_2 with PrizeSub_2, and
		// prize2_1 fills SubType2List of entry 2.
		Assert.Equal(CoinBase.PrizeSubType.PrizeSub_2, Find<CoinBase>("Prize3_2(Clone)").prizeSubType);
		Assert.Equal(4, Prizes(2).SubType2List);
		Assert.False(File.Exists(OldSavePath));
	}

	[Fact]
	public void OldSaveWithNoCoinsGivesOnlyItsMuteAndLaterStartsReadTheSave()
	{
		File.WriteAllLines(OldSavePath, new[] { "mute=1", "coin_count=0", "score=250" });
		StartGame();
		Assert.True(GameManager.instance.Mute);
		// With coin_count=0 only the mute flag is taken over; the score of 250 is ignored.
		Assert.Equal("0", Score.Score);
		Assert.False(File.Exists(OldSavePath));
		SaveAway("10", 0);
		Restart();
		Assert.Equal("250", Score.Score);
	}
}
