using UnityEngine;

/// <summary>
/// Makes coins from their prefabs and credits the coins that reach the receiver.
/// </summary>
public class CoinManager : MonoBehaviour
{
	/// <summary>
	/// One prefab per CoinBase.CoinType, by its value; prizes come from PrizeManager's PrizeN_M.
	/// </summary>
	public GameObject[] CoinPrefabs;

	/// <summary>
	/// prizeType and prizeSubType are zero-based. The caller adds the coin to GameManager.
	/// </summary>
	public CoinBase CreateCoin(int coinType, int prizeType, int prizeSubType, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = null;
		if (coinType == (int)CoinBase.CoinType.CoinPrize)
		{
			prefab = typeof(PrizeManager).GetField("Prize" + (prizeType + 1) + "_" + (prizeSubType + 1)).GetValue(PrizeManager.instance) as GameObject;
		}
		else if (coinType < CoinPrefabs.Length)
		{
			prefab = CoinPrefabs[coinType];
		}

		if (prefab == null)
		{
			return null;
		}

		CoinBase coin = ((GameObject)Instantiate(prefab, position, rotation)).GetComponent<CoinBase>();
		coin.prizeType = (CoinBase.PrizeType)prizeType;
		coin.prizeSubType = (CoinBase.PrizeSubType)prizeSubType;
		return coin;
	}

	public void OnCoinCollected(CoinBase coin)
	{
		switch (coin.cointType)
		{
			case CoinBase.CoinType.CoinPrize:
				PrizeManager.instance.AddPrizeToList(coin);
				break;
			case CoinBase.CoinType.XP15:
				ScoreManager.instance.AddScore(15);
				break;
			case CoinBase.CoinType.XP30:
				ScoreManager.instance.AddScore(30);
				break;
			case CoinBase.CoinType.XP50:
				ScoreManager.instance.AddScore(50);
				break;
			default:
				ScoreManager.instance.SetPartyCoinsCount(1);
				ScoreManager.instance.AddScore(1);
				break;
		}
	}
}
