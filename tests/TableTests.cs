/*
 * Tests for the coin table: scene loading, crediting coins that reach the receiver, experience
 * coins, the table shake from the giant coin and the bell, random prizes, levels and the timed
 * coin refill. Each test drives the game through Host frames and collisions and reads managers, UI
 * values and printed sound names.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
	static int PrizesOnTable
	{
		// Counts only prize coins among the coins on the table.
		get { return GameManager.instance.CoinsList.Count(c => c.cointType == CoinBase.CoinType.CoinPrize); }
	}

	[Fact]
	public void LoadingOpensMainGameOneSecondInAndItsManagersSurviveLoads()
	{
		Host.LoadScene("Loading");
		Wait(0.9f);
		// The bool conversion of a Unity object is false while GameManager.instance is unset.
		Assert.False(GameManager.instance);
		Wait(0.2f);
		Assert.True(GameManager.instance);
		Assert.Null(Find("AsyncLevelLoad"));
		PrizeManager prizes = PrizeManager.instance;
		Host.LoadScene("MainGame");
		// After MainGame is loaded again, the managers of the first load are all still present.
		Assert.True(AppMenu.instance && LeaderboardManager.instance && prizes && Find<ReadWriteDataManager>("GameManager"));
	}

	[Fact]
	public void CoinInTheReceiverIsCreditedAndLeavesTheTable()
	{
		StartGame();
		GameObject coin = Find("Normal");
		Host.Collide(coin, Find("MainBet"));
		Host.Collide(coin, Find("MainBet"));
		// Two hits on the table play the landing sound only once.
		Assert.Single(Regex.Matches(Output, "Sound_CoinOnTable"));
		Host.Collide(coin, Find("Receivecoin_Bet"));
		Host.Frame(1f / 30);
		// The coin is gone after one frame.
		Assert.False(coin);
		// Five starting coins less the one collected leave four.
		Assert.Equal(4, GameManager.instance.CoinsList.Count);
		Assert.Equal((1, "1"), (Coins, ScoreManager.instance.GetScoreData().Score));
		Assert.Contains("Sound_CoinCollected", Output);

		GameObject lost = Find("Normal");
		// A coin in the failed receiver leaves the table without adding to the purse.
		Host.Collide(lost, Find("ReceiveFailedcoin_Bet"));
		Host.Frame(1f / 30);
		Assert.False(lost);
		Assert.Equal(3, GameManager.instance.CoinsList.Count);
		Assert.Equal(1, Coins);
	}

	[Fact]
	public void ExperienceCoinsScoreWithoutFillingThePurse()
	{
		StartGame();
		foreach (CoinBase.CoinType type in new[] { CoinBase.CoinType.XP15, CoinBase.CoinType.XP30, CoinBase.CoinType.XP50 })
		{
			CoinBase coin = Find<CoinManager>("GameManager").CreateCoin((int)type, 0, 0, Vector3.zero, Quaternion.identity);
			GameManager.instance.AddCon(coin);
			Host.Frame(1f / 30);
			Host.Collide(coin.gameObject, Find("Receivecoin_Bet"));
		}
		// 15 + 30 + 50 gives a score of 95, while the purse stays empty.
		Assert.Equal((0, "95"), (Coins, ScoreManager.instance.GetScoreData().Score));
	}

	[Fact]
	public void GiantCoinShakesTheTableOnceButNotWhenRestored()
	{
		StartGame();
		GameManager game = GameManager.instance;
		Vector3 table = game.MainBet.localPosition;
		Host.Collide(Find("GiantCoin"), Find("MainBet"));
		// The first hit starts ten shakes, which move the table and put it back within half a
		// second; the second hit gives none.
		Assert.Equal(10, game.VibroCollisionCount);
		Assert.Contains("Sound_Shake", Output);
		Host.Frame(1f / 30);
		Assert.NotEqual(table, game.MainBet.localPosition);
		Wait(0.5f);
		Assert.Equal(table, game.MainBet.localPosition);
		Host.Collide(Find("GiantCoin"), Find("MainBet"));
		Assert.Equal(0, game.VibroCollisionCount);

		Host.Quit();
		Restart();
		// A giant coin restored from the save does not shake the table.
		Host.Collide(Find("GiantCoin(Clone)"), Find("MainBet"));
		Assert.Equal(0, GameManager.instance.VibroCollisionCount);
	}

	[Fact]
	public void BellFillsAndShakesOnlyAboveAThird()
	{
		StartGame();
		UISlider bar = Find<UISlider>("Bell");
		float before = bar.value;
		Wait(0.1f);
		Assert.True(bar.value > before);

		bar.value = 0.33f;
		Find("Bell").SendMessage("SetPress");
		// 0.33 is below a third, so pressing does nothing.
		Assert.Equal((0, 0.33f), (GameManager.instance.VibroCollisionCount, bar.value));

		bar.value = 0.8f;
		Find("Bell").SendMessage("SetPress");
		// Pressing at 0.8 starts twenty shakes and takes 0.3 off, leaving 0.5 with the effect on.
		Assert.Equal(20, GameManager.instance.VibroCollisionCount);
		Assert.Equal(0.5f, bar.value, 4);
		Assert.True(Find("BellEffect").activeSelf);

		bar.value = 0.6f;
		Find("Bell").SendMessage("SetPress");
		// From 0.6 the press leaves 0.3, and the effect is off.
		Assert.Equal(0.3f, bar.value, 4);
		Assert.False(Find("BellEffect").activeSelf);
	}

	[Fact]
	public void RandomPrizeComesAfterTheIntervalUnderTheCapWhenTheRollBeatsTheBorder()
	{
		StartGame();
		GameManager game = GameManager.instance;
		game.settings.GenerateTimeInteral = 1;
		game.randomizer.BorderCreatePrize = 1;
		// One frame passes with the border at 1 before it drops to -1, which any roll beats.
		Host.Frame(1f / 30);
		game.randomizer.BorderCreatePrize = -1;
		Wait(0.9f);
		Assert.Equal(0, PrizesOnTable);
		Wait(0.2f);
		// The prize is expected between 0.9 and 1.1 seconds, at the prize point.
		Assert.Equal(1, PrizesOnTable);
		CoinBase prize = game.CoinsList.Last();
		Assert.Equal(PrizeManager.instance.PrizeGeneratePoint.position, prize.transform.position);
		Assert.Contains("Sound_PrizeGenerated", Output);

		game.settings.MaxPrizeCount = 1;
		Wait(3);
		// With the cap at one, no more prizes come in three seconds.
		Assert.Equal(1, PrizesOnTable);
	}

	[Fact]
	public void ScoreRaisesTheLevelWithItsViewAndPrize()
	{
		StartGame();
		UISlider bar = Find<UISlider>("LevelBar");
		ScoreManager.instance.SetScoreLoadData(new ScoreData { Level = "1", CoinsCount = "0", Score = "95" });
		Assert.Equal(0.95f, bar.value, 4);
		Host.Collide(Find("XP15"), Find("Receivecoin_Bet"));
		Assert.Equal("2", ScoreManager.instance.GetScoreData().Level);
		// 95 + 15 = 110 raises the level to 2, and the bar shows 0.1, which fits 100 points per
		// level.
		Assert.Equal(0.1f, bar.value, 4);
		Assert.Equal(1, PrizesOnTable);
		bar.value = 0;
		Find("CentralView").SetActive(false);
		Find("CentralView").SetActive(true);
		// Reopening CentralView sets the bar again from the score.
		Assert.Equal(0.1f, bar.value, 4);

		GameObject levelUp = Find("LevelUp");
		Wait(1);
		Assert.InRange(levelUp.transform.localScale.x, 0.15f, 0.25f);
		Wait(2.1f);
		Assert.False(levelUp.activeSelf);
		levelUp.SetActive(true);
		GameObject viewer = Find("PrizeViewer");
		// Repeated to show that the viewer hides LevelUpSprite and closing it shows the sprite
		// again each time.
		for (int open = 0; open < 2; open++)
		{
			viewer.SetActive(true);
			Host.Frame(1f / 30);
			Assert.False(Find("LevelUpSprite").activeSelf);
			viewer.SetActive(false);
			Host.Frame(1f / 30);
			Assert.True(Find("LevelUpSprite").activeInHierarchy);
		}
	}

	[Fact]
	public void CollectionSetsTheRefillAndOneCoinComesEachRefillTime()
	{
		StartGame();
		Prizes(0).SubType1List = 3;
		Prizes(8).SubType1List = 2;
		Prizes(9).SubType1List = 3;
		Wait(5);
		GameManager game = GameManager.instance;
		// Owned counts of 3, 2 and 3 in entries 0, 8 and 9 set these refill values after a few
		// seconds.
		Assert.Equal((24, 16f, 70), (game.gen_max_time, game.settings.GenerateTimeInteral, game.gen_max_coins));

		game.SetPauseTime(0);
		Wait(23.9f);
		Assert.Equal(0, Coins);
		Wait(0.2f);
		// The first coin is expected between 23.9 and 24.1 seconds, matching gen_max_time.
		Assert.Equal(1, Coins);
		ScoreManager.instance.SetScoreLoadData(new ScoreData { Level = "1", CoinsCount = "70", Score = "0" });
		Wait(25);
		// A purse of 70, equal to gen_max_coins, gets no more coins in 25 seconds.
		Assert.Equal(70, Coins);
	}

	[Fact]
	public void MuteSilencesEverySound()
	{
		StartGame();
		GameManager.instance.Mute = true;
		Host.Collide(Find("Normal"), Find("Receivecoin_Bet"));
		Host.Collide(Find("GiantCoin"), Find("MainBet"));
		// No sound is printed, yet the coin is still credited.
		Assert.DoesNotContain("Sound ", Output);
		Assert.Equal(1, Coins);
	}
}
