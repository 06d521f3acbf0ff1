/*
 * Handles each coin's collisions. Start finds the GameManager, SoundManager and CoinManager in the
 * scene, and OnCollisionEnter then acts on the other object's name. A Receivecoin_Bet hit reports
 * the coin to CoinManager, plays the sound SoundManager picks for it, removes it from GameManager
 * and destroys it. A ReceiveFailedcoin_Bet hit only removes and destroys it. The enums describe
 * the coin to those managers, and two flags limit the landing sound and the giant-coin vibration
 * to one play each.
 */
using UnityEngine;
using System;

public class CoinBase : MonoBehaviour
{
	#region Fields
	public enum CoinType
	{
		Normal, 
		BonusCoin1, 
		CoinWall, 
		CoinShower, 
		CoinGift, 
		BonusCoinGiant,
		XP15,
		XP30,
		XP50,
		GiantCoin,
		CoinPrize}

	;
	public enum PrizeType : int
	{
		Prize1,
		Prize2,
		Prize3,
		Prize4,
		Prize5,
		Prize6,
		Prize7,
		Prize8,
		Prize9,
		Prize10	
		}

	;
	public enum PrizeSubType : int
	{
		PrizeSub_1,
		PrizeSub_2,
		PrizeSub_3,
		PrizeSub_4	
		}

	;
	public CoinType cointType;
	public PrizeType prizeType;
	public PrizeSubType prizeSubType;
	
	private bool isCollision;
	[HideInInspector]
	public bool soundIsPlay;
	private bool collisionProcessed;
	
	private GameManager gameManager;
	private SoundManager soundManager;
	private CoinManager coinManager;
	#endregion Fields
	#region Methods
	// Use this for initialization
	void Start ()
	{
		gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
		if (gameManager == null) {
			Debug.LogError("GameManager is not found!");
		}
		
		soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
		if (soundManager == null) {
			Debug.LogError("SoundManager is not found!");
		}	
		
		coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
		if (coinManager == null) {
			Debug.LogError("CoinManager is not found!");
		}	
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (cointType == CoinType.Normal) {
			// soundIsPlay is shared with the giant-coin block below, so whichever sound plays
			// first blocks the other until the flag is cleared.
			if (soundManager != null && soundIsPlay == false) {
				soundIsPlay = true;
				soundManager.PlayPointSound (SoundManager.SoundType.Sound_CoinOnTable, transform.position);
			}	
		}

		if (collision.gameObject.name.Contains ("Receivecoin_Bet")) {
 			// Without a CoinManager, the coin touches the collector but is neither counted,
 			// removed nor destroyed.
 			if(coinManager)
			{
				coinManager.OnCoinCollected(this);
				
				SoundManager.SoundType sound = soundManager.GetSoundTypeOfCoin (this);
				soundManager.PlayPointSound (sound, transform.position);
				
				gameManager.RemoveCoin (this);
				Destroy(this.gameObject);
			}
		} else if (collision.gameObject.name.Contains ("ReceiveFailedcoin_Bet")) {
			gameManager.RemoveCoin (this);
			Destroy(this.gameObject);
		}

		// A giant coin vibrates the main bet with a count of 10 only on its first collision;
		// EnableGiantProcessed(false) arms it again.
		if (cointType == CoinType.GiantCoin && collisionProcessed == false) {
			collisionProcessed = true;
			gameManager.VibroCollisionCount = 10;
			gameManager.VibrateMainBet ();
			if (soundManager != null && soundIsPlay == false) {
				soundIsPlay = true;
				SoundManager.instance.PlayPointSound (SoundManager.SoundType.Sound_Shake, transform.position);
			}	
		}

	}
	
	/// <summary>
	/// Toggles emission on the BonusParticle and PrizeParticle children; a child that is absent is
	/// skipped.
	/// </summary>
	public void EnableParticle (bool enable)
	{
		Transform bonusParticles = transform.Find ("BonusParticle");
		if (bonusParticles != null) {
			GameObject particleObject = bonusParticles.gameObject;
			ParticleSystem particle = particleObject.GetComponent<ParticleSystem> ();
			particle.enableEmission = enable;
		}
		
		bonusParticles = transform.Find ("PrizeParticle");
		if (bonusParticles != null) {
			GameObject particleObject = bonusParticles.gameObject;
			ParticleSystem particle = particleObject.GetComponent<ParticleSystem> ();
			particle.enableEmission = enable;
		}
	}
	
	public void EnableGiantProcessed (bool enable)
	{
		collisionProcessed = enable;
	}
	#endregion Methods
}
