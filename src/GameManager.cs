using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the table: the coins on it, the coin refill, random prizes, the bell, the table shake, and
/// the save that is loaded at start and written on pause and quit.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public enum GameMode
	{
		Playing,
		ViewMenu
	}

	[System.Serializable]
	public class Settings
	{
		public int MaxPrizeCount = 3;
		public float GenerateTimeInteral = 20f;
	}

	[System.Serializable]
	public class Randomizer
	{
		public float BorderCreatePrize = 0.7f;
	}

	public GameMode gameMode = GameMode.Playing;
	public List<CoinBase> CoinsList = new List<CoinBase>();
	public bool Mute;
	public int VibroCollisionCount;
	public Transform MainBet;
	public Settings settings = new Settings();
	public Randomizer randomizer = new Randomizer();
	public int gen_max_time = 30;
	public int gen_max_coins = 40;

	private float pauseTime;
	private bool vibrate;
	private Vector3 mainBetPosition;
	private bool loaded;
	private Bell bell;
	private ReadWriteDataManager readWriteDataManager;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		bell = FindObjectOfType(typeof(Bell)) as Bell;

		readWriteDataManager = FindObjectOfType(typeof(ReadWriteDataManager)) as ReadWriteDataManager;
		if (readWriteDataManager == null) Debug.LogError("ReadWriteDataManager is not found!");
	}

	void Update()
	{
		// The first Update comes after every Start, so ReadWriteDataManager has its references.
		if (!loaded)
		{
			loaded = true;
			readWriteDataManager.LoadFromUserData();
		}

		// One coin every gen_max_time seconds while the purse is under gen_max_coins.
		if (ScoreManager.instance.GetCurCount() < gen_max_coins)
		{
			pauseTime += Time.deltaTime;
			if (pauseTime >= gen_max_time)
			{
				pauseTime -= gen_max_time;
				ScoreManager.instance.SetPartyCoinsCount(1);
			}
		}

		PrizeManager.instance.GenerateRandomPrize();

		if (bell)
		{
			bell.CheckBell();
		}

		// Shakes the table for VibroCollisionCount frames, then puts it back where it was.
		if (vibrate)
		{
			if (VibroCollisionCount > 0)
			{
				VibroCollisionCount--;
				MainBet.localPosition = mainBetPosition + new Vector3(Random.Range(-0.1f, 0.1f), 0, Random.Range(-0.1f, 0.1f));
			}
			else
			{
				vibrate = false;
				MainBet.localPosition = mainBetPosition;
			}
		}
	}

	public void VibrateMainBet()
	{
		if (!vibrate)
		{
			mainBetPosition = MainBet.localPosition;
			vibrate = true;
		}
	}

	public void AddCon(CoinBase coin)
	{
		CoinsList.Add(coin);
	}

	public void RemoveCoin(CoinBase coin)
	{
		CoinsList.Remove(coin);
	}

	public void SetPauseTime(float time)
	{
		pauseTime = time;
	}

	public float GetPauseTime()
	{
		return pauseTime;
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			readWriteDataManager.SaveToUserData();
		}
	}

	void OnApplicationQuit()
	{
		readWriteDataManager.SaveToUserData();
	}
}
