/*
 * Register maps each scene name to a builder that Host runs inside LoadScene while Host.building
 * is set. Components added by a builder therefore get no Awake or OnEnable until it returns, and
 * LoadScene then wakes only the active root objects and their active children. Objects built
 * inactive stay unawoken until something activates them: the coin and prize templates, the hidden
 * views and the viewer. MainGame hands each manager its references directly instead of leaving
 * them to look them up.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's two scenes, built in code where Unity would load them. Art is a blank placeholder:
/// textures and clips are empty objects with names. A prefab is an inactive object.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("Loading", Loading);
		Host.RegisterScene("MainGame", MainGame);
	}

	// The active object of that name if there is one, else an inactive one, else null.
	public static GameObject Find(string name)
	{
		// OrderBy puts false before true, so active objects come first; being stable, it keeps the
		// earliest made among equals.
		return Host.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
	}

	static void Loading()
	{
		Add<AsyncLevelLoad>("AsyncLevelLoad");
		Add<AppMenu>("AppMenu");
		// The platform is set before the scene wakes, so it is already there when the component's
		// Awake runs.
		Add<LeaderboardManager>("LeaderboardManager").SelectedPlateform = LeaderboardManager.SelectPlateform.Android;
		Add<AN_PlusShareListener>("AN_PlusShareListener");
	}

	static void MainGame()
	{
		// The six managers share this one object, which Find("GameManager") returns.
		GameObject managers = new GameObject("GameManager");
		GameManager game = managers.AddComponent<GameManager>();
		CoinManager coins = managers.AddComponent<CoinManager>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		ScoreManager score = managers.AddComponent<ScoreManager>();
		managers.AddComponent<ReadWriteDataManager>();
		PrizeManager prizes = managers.AddComponent<PrizeManager>();
		// There are five clips, named after the SoundType members in their order, so
		// Sounds[(int)type] holds that type's clip.
		sound.Sounds = Enum.GetNames(typeof(SoundManager.SoundType)).Select(n => new AudioClip { name = n }).ToArray();

		game.MainBet = Make("MainBet").transform;
		prizes.PrizeGeneratePoint = Make("PrizeGeneratePoint", game.MainBet).transform;
		// As a child, the point moves with MainBet when the table shakes.
		prizes.PrizeGeneratePoint.localPosition = new Vector3(0, 1, 4);
		Make("Receivecoin_Bet");
		Make("ReceiveFailedcoin_Bet");

		// The list follows the enum's value order, leaving out CoinPrize; the templates are
		// inactive.
		coins.CoinPrefabs = Enum.GetValues<CoinBase.CoinType>().Where(t => t != CoinBase.CoinType.CoinPrize).Select(t => Coin(t, false).gameObject).ToArray();
		for (int type = 1; type <= 10; type++)
		{
			for (int subType = 1; subType <= 4; subType++)
			{
				CoinBase prize = Coin(CoinBase.CoinType.CoinPrize, false);
				prize.name = "Prize" + type + "_" + subType;
				// The names are one-based and the enums zero-based: "Prize3_2" gets prizeType 2
				// and prizeSubType 1.
				prize.prizeType = (CoinBase.PrizeType)(type - 1);
				prize.prizeSubType = (CoinBase.PrizeSubType)(subType - 1);
				// If PrizeManager has no public field of that name, GetField gives null and this
				// line throws.
				typeof(PrizeManager).GetField(prize.name).SetValue(prizes, prize.gameObject);
			}
		}
		// A first game starts with a few coins on the table; a saved game brings back its own.
		if (new SaveManager().FirstPlay())
		{
			CoinBase.CoinType[] start = { CoinBase.CoinType.Normal, CoinBase.CoinType.Normal, CoinBase.CoinType.Normal, CoinBase.CoinType.GiantCoin, CoinBase.CoinType.XP15 };
			for (int i = 0; i < start.Length; i++)
			{
				CoinBase coin = Coin(start[i], true);
				// The five coins are active and sit at x = -2 to 2.
				coin.transform.localPosition = new Vector3(i - 2, 0.1f, 0);
				game.CoinsList.Add(coin);
			}
		}

		GameObject bell = Make("Bell");
		bell.AddComponent<Bell>().IndicatorSlider = bell.AddComponent<UISlider>();
		// The effect is a child of the bell and starts hidden.
		bell.GetComponent<Bell>().Effect = Make("BellEffect", bell.transform, false);

		score.LevelBar = Add<UISlider>("LevelBar", Add<CentralView>("CentralView").transform);
		GameObject levelUp = Make("LevelUp", null, false);
		Add<UISprite>("LevelUpSprite", levelUp.transform);
		levelUp.AddComponent<LevelUpView>();
		levelUp.AddComponent<LevelUpEffect>();
		// ScoreManager.AddScore activates this object.
		levelUp.AddComponent<CloseThroughTime>();
		score.LevelUp = levelUp;

		prizes.CollectView = Add<PrizeCollectView>("CollectView", null, false);
		prizes.CollectView.PrizeTexture = prizes.CollectView.gameObject.AddComponent<UITexture>();
		// Texture n is named "prize" + n, matching the one-based number that VievPrizeTexture
		// takes.
		prizes.CollectView.PrizeTextures = Enumerable.Range(1, 10).Select(i => new Texture { name = "prize" + i }).ToArray();
		prizes.CollectView.gameObject.AddComponent<CloseThroughTime>();
		prizes.SpinWeel = Make("SpinWeel", null, false);
		// Because SpinWeel is inactive, SpinWeelManager.Awake does not run and its instance stays
		// null until SpinWeel is shown.
		prizes.SpinWeel.AddComponent<SpinWeelManager>();
		prizes.SpinWeel.AddComponent<CloseThroughTime>();

		Add<AdmobManager>("AdmobManager");
		PrizeViewer();
	}

	// The viewer's ten panels, and the shelf of 40 prizes that its camera looks at.
	static void PrizeViewer()
	{
		InitPrizePanelData viewer = Add<InitPrizePanelData>("PrizeViewer", null, false);
		GameObject shelf = Make("PrizeShelf", null, false);
		viewer.gameObject.AddComponent<EnableDisableGo>().EnableObjects = new[] { shelf };
		viewer.itemPanelCollection = new ItemPanelCollection { itemPanel = new ItemPanel[10] };
		viewer.itemPrizes = new ItemPrize[10];
		for (int type = 1; type <= 10; type++)
		{
			Transform panel = Make("Panel" + type, viewer.transform).transform;
			ItemPanel item = new ItemPanel();
			// Each public field of ItemPanel gets its own child, named after the field; any field
			// that is not a UILabel gets a UISprite.
			foreach (FieldInfo field in typeof(ItemPanel).GetFields())
			{
				// Labels show; the highlight backgrounds and bonus markers start hidden.
				field.SetValue(item, field.FieldType == typeof(UILabel) ? Add<UILabel>(field.Name, panel) : Add<UISprite>(field.Name, panel, false));
			}
			viewer.itemPanelCollection.itemPanel[type - 1] = item;
			viewer.itemPrizes[type - 1] = new ItemPrize { data = new IdentPrizeInPanel[4] };
			for (int subType = 1; subType <= 4; subType++)
			{
				IdentPrizeInPanel prize = Add<IdentPrizeInPanel>("p_" + type + "_" + subType, shelf.transform);
				prize.prizeType = (IdentPrizeInPanel.PrizeType)(type - 1);
				prize.prizeSubType = (IdentPrizeInPanel.PrizeSubType)(subType - 1);
				// This is a grid spaced 3 apart: type 3, subType 2 goes to (6, 9, 0).
				prize.transform.localPosition = new Vector3(subType * 3, type * 3, 0);
				viewer.itemPrizes[type - 1].data[subType - 1] = prize;
			}
		}
		viewer.ViewCamera = Add<Camera>("ViewCamera", viewer.transform);
		viewer.ViewText = Add<UILabel>("ViewText", viewer.transform).gameObject;
		viewer.SellButton = Add<SellPrize>("SellButton", viewer.transform).gameObject;
	}

	static CoinBase Coin(CoinBase.CoinType type, bool onTable)
	{
		// Only coins on the table start active.
		CoinBase coin = Add<CoinBase>(type.ToString(), null, onTable);
		coin.cointType = type;
		return coin;
	}

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is set first, so SetActive works with the right hierarchy; while a scene is
		// building, SetActive only stores the flag.
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		// T needs new() because AddComponent constructs it.
		return Make(name, parent, active).AddComponent<T>();
	}
}
