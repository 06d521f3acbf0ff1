using UnityEngine;

/// <summary>
/// The bonus wheel: each spin pays one of its sectors' coin rewards at random.
/// </summary>
public class SpinWeelManager : MonoBehaviour
{
	public static SpinWeelManager instance;
	public int[] Rewards = { 5, 10, 15, 20, 25, 50 };

	void Awake()
	{
		instance = this;
	}

	public void InitWeelMode()
	{
		int reward = Rewards[Random.Range(0, Rewards.Length)];
		Debug.Log("Spin wheel pays " + reward + " coins");
		ScoreManager.instance.SetPartyCoinsCount(reward);
	}
}
