using UnityEngine;

/// <summary>
/// Coins in the purse, score and level. Every 100 score is a level; reaching the next one shows
/// the level-up object and brings a level-up prize.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;
	public UISlider LevelBar;
	public GameObject LevelUp;

	private const int LevelScore = 100;
	private int coins;
	private int score;
	private int level = 1;

	void Awake()
	{
		instance = this;
	}

	public void SetPartyCoinsCount(int count)
	{
		coins += count;
	}

	public int GetCurCount()
	{
		return coins;
	}

	public void AddScore(int points)
	{
		score += points;
		if (score >= level * LevelScore)
		{
			level++;
			LevelUp.SetActive(true);
			PrizeManager.instance.GenerateLevelUpPrize();
		}
		InitLevelBar();
	}

	public ScoreData GetScoreData()
	{
		ScoreData data = new ScoreData();
		data.Level = level.ToString();
		data.CoinsCount = coins.ToString();
		data.Score = score.ToString();
		return data;
	}

	public void SetScoreLoadData(ScoreData data)
	{
		level = int.Parse(data.Level);
		coins = int.Parse(data.CoinsCount);
		score = int.Parse(data.Score);
		InitLevelBar();
	}

	/// <summary>
	/// The bar shows the progress from this level's score to the next.
	/// </summary>
	public void InitLevelBar()
	{
		if (LevelBar)
		{
			LevelBar.value = (float)(score - (level - 1) * LevelScore) / LevelScore;
		}
	}
}

/// <summary>
/// Saved as strings, as UserData1 keeps them.
/// </summary>
[System.Serializable]
public class ScoreData
{
	public string Level;
	public string CoinsCount;
	public string Score;
}
