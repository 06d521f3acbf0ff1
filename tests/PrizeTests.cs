/*
 * Tests for prize collection, the spin wheel it brings, the prize viewer and its sell button. Each
 * test starts the game, then sets owned counts directly with Own, which writes the four subtype
 * counts of one collection entry, before collecting, opening the viewer or selling. Prizes named
 * "PrizeT_S" and "p_T_S" use one-based numbers, while collection entries and the type passed to
 * Own and SellPrize are zero-based, so prize 3 lands in entry 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PrizeTests : GameTest
{
	static ItemPanel[] Panels
	{
		get { return InitPrizePanelData.instance.itemPanelCollection.itemPanel; }
	}

	static void Own(int type, int sub1, int sub2, int sub3, int sub4)
	{
		PrizeSubTypelist counts = Prizes(type);
		counts.SubType1List = sub1;
		counts.SubType2List = sub2;
		counts.SubType3List = sub3;
		counts.SubType4List = sub4;
	}

	/// <summary>
	/// Counts the six bonus markers of a panel that are switched on.
	/// </summary>
	static int Lit(ItemPanel panel)
	{
		return new[] { panel.Bonus1, panel.Bonus2, panel.Bonus3, panel.Bonus4, panel.Bonus5, panel.Bonus6 }.Count(b => b.gameObject.activeSelf);
	}

	[Fact]
	public void CollectedPrizeCountsShowsItsPictureAndEveryFourthBringsTheWheel()
	{
		StartGame();
		// Prize3_2 is counted in entry 2, SubType2List.
		CollectPrize(3, 2);
		Assert.Equal(1, Prizes(2).SubType2List);
		Assert.Equal("prize3", Find<UITexture>("CollectView").mainTexture.name);
		Assert.Contains("Sound_PrizeCollected", Output);
		// The collect view is expected to close itself within about three seconds.
		Wait(3.1f);
		Assert.False(Find("CollectView").activeSelf);

		// Three more collects make four in all, and the wheel is expected between 1.4 and 1.6
		// seconds after the fourth.
		CollectPrize(1, 1);
		CollectPrize(1, 1);
		CollectPrize(10, 4);
		Wait(1.4f);
		Assert.False(Find("SpinWeel").activeSelf);
		Wait(0.2f);
		Assert.True(Find("SpinWeel").activeSelf);
		Assert.Contains(Coins, SpinWeelManager.instance.Rewards);
	}

	[Fact]
	public void PrizeCountStopsAtSevenWithNoWheelAndShowBonusBringsIt()
	{
		StartGame();
		// SubType1 of entry 0 already holds 7, the highest count, so collecting Prize1_1 below
		// leaves it at 7 and brings no wheel.
		Own(0, 7, 0, 0, 0);
		Own(4, 0, 0, 1, 0);
		CollectPrize(1, 1);
		Wait(2);
		Assert.Equal(7, Prizes(0).SubType1List);
		Assert.False(Find("SpinWeel").activeSelf);
		Find("GameManager").SendMessage("showBonus");
		Wait(1.6f);
		Assert.True(Find("SpinWeel").activeSelf);
	}

	[Fact]
	public void ViewerShowsCountsAndMarkersAndOffersSellOnlyForOwnedPrizes()
	{
		StartGame();
		Own(0, 3, 5, 2, 4);
		Own(1, 9, 8, 7, 7);
		Own(2, 0, 1, 1, 1);
		Find("PrizeViewer").SetActive(true);
		Host.Frame(1f / 30);
		Assert.Equal(new[] { "x3", "x5", "x2", "x4" }, new[] { Panels[0].Subtype1.text, Panels[0].Subtype2.text, Panels[0].Subtype3.text, Panels[0].Subtype4.text });
		// The expected markers are the smallest of each panel's four counts, held to six markers:
		// entry 0 gives 2, entry 1 gives 7 shown as 6, entry 2 gives 0.
		Assert.Equal(new[] { 2, 6, 0 }, Panels.Take(3).Select(Lit));
		Assert.Equal(GameManager.GameMode.ViewMenu, GameManager.instance.gameMode);
		Assert.Contains("Ad banner hidden", Output);
		Assert.True(Panels[0].BackgrountSubtypeText1.gameObject.activeSelf);
		Assert.True(Find("SellButton").activeSelf);

		// Entry 2 owns none of subtype 1, so selecting p_3_1 moves the highlight to panel 2 and
		// hides the sell button.
		Find("p_3_1").SendMessage("prizesAction");
		Assert.False(Panels[0].BackgrountSubtypeText1.gameObject.activeSelf);
		Assert.True(Panels[2].BackgrountSubtypeText1.gameObject.activeSelf);
		Assert.Equal(" 12 ", Find<UILabel>("ViewText").text);
		Assert.False(Find("SellButton").activeSelf);

		Find("PrizeViewer").SetActive(false);
		Assert.Equal(GameManager.GameMode.Playing, GameManager.instance.gameMode);
		Assert.Equal(0, Lit(Panels[1]));
		Assert.Contains("Ad banner shown", Output);
	}

	[Fact]
	public void ViewerCameraStandsOffByAspectRatioAndPrizeName()
	{
		StartGame();
		Find("PrizeViewer").SetActive(true);
		Transform camera = InitPrizePanelData.instance.ViewCamera.transform;
		(int width, int height, string prize, float z)[] cases =
		{
			(1080, 1920, "p_2_1", -10.377185f), (1080, 1920, "p_3_1", -10.06f), (1080, 1920, "p_7_1", -11.77707f),
			(1080, 1920, "p_9_1", -12.1f), (1080, 1920, "p_8_1", -10.92f), (1080, 1920, "p_10_1", -9.377185f),
			(1920, 1080, "p_10_1", -9.377185f), (1920, 1080, "p_7_1", -9.546587f), (1920, 1080, "p_9_1", -11.62547f),
			(1920, 1080, "p_6_1", -10.79f),
		};
		// Turned a quarter turn about y, p_5_1 is expected to put the camera on the positive z
		// side.
		Find("p_5_1").transform.localRotation = Quaternion.Euler(0, 90, 0);
		cases = cases.Append((1080, 1920, "p_5_1", 9.28551f)).Append((1920, 1080, "p_5_1", 8.28551f)).ToArray();
		foreach ((int width, int height, string prize, float z) in cases)
		{
			Screen.SetResolution(width, height, true);
			Find(prize).SendMessage("prizesAction");
			Assert.Equal(Find(prize).transform, camera.parent);
			// The float is compared exactly, with no precision argument, so the expected values
			// must match to the last bit.
			Assert.Equal(z, camera.localPosition.z);
		}
	}

	[Fact]
	public void SellButtonPaysForTheSelectedPrizeAndAnEmptySlotPaysNothing()
	{
		StartGame();
		Own(5, 0, 1, 0, 0);
		Find("PrizeViewer").SetActive(true);
		Find("p_6_2").SendMessage("prizesAction");
		Find("SellButton").SendMessage("OnClick");
		// Selling one subtype-2 prize of entry 5 pays 15 and empties the slot; the second click
		// below on the empty slot leaves the purse at 15.
		Assert.Equal((15, 0), (Coins, Prizes(5).SubType2List));
		Assert.Equal("x0", Panels[5].Subtype2.text);
		Assert.False(Find("SellButton").activeSelf);
		Find("SellButton").SendMessage("OnClick");
		Assert.Equal(15, Coins);
	}

	[Fact]
	public void SalesPayByType()
	{
		StartGame();
		int[] paid = new int[10];
		for (int type = 0; type < 10; type++)
		{
			Own(type, 0, 0, 0, 1);
			int before = Coins;
			PrizeManager.instance.SellPrize(type, 3);
			paid[type] = Coins - before;
		}
		// Index 3 sells the fourth subtype. Pay rises by one per entry from 10 for entry 0 to 15
		// for entry 5, then falls by one: entry 7 pays 13.
		Assert.Equal(new[] { 10, 11, 12, 13, 14, 15, 14, 13, 12, 11 }, paid);
	}
}
