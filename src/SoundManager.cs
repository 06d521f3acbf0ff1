using UnityEngine;

/// <summary>
/// Plays one clip per sound type where it happens, unless GameManager is muted.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public enum SoundType
	{
		Sound_CoinOnTable,
		Sound_CoinCollected,
		Sound_PrizeCollected,
		Sound_PrizeGenerated,
		Sound_Shake
	}

	/// <summary>
	/// Indexed by SoundType.
	/// </summary>
	public AudioClip[] Sounds;

	void Awake()
	{
		instance = this;
	}

	public void PlayPointSound(SoundType type, Vector3 position)
	{
		if (GameManager.instance && GameManager.instance.Mute)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(Sounds[(int)type], position);
	}

	public SoundType GetSoundTypeOfCoin(CoinBase coin)
	{
		if (coin.cointType == CoinBase.CoinType.CoinPrize)
		{
			return SoundType.Sound_PrizeCollected;
		}
		return SoundType.Sound_CoinCollected;
	}
}
