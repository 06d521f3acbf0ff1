/*
 * Runs a slider meter. SetPress acts only while the slider reads above 0.33: it sets GameManager's
 * VibroCollisionCount to 20, calls VibrateMainBet, lowers the slider by 0.3 and plays the shake
 * sound. CheckBell nudges the slider up. Effect shows whenever the new value exceeds 0.33, and a
 * press hides it otherwise, so a press at 0.5 leaves 0.2 with Effect hidden.
 */
using UnityEngine;

public class Bell : MonoBehaviour 
{

	#region Fields
	private GameManager gameManager;
	public GameObject Effect;
	public UISlider IndicatorSlider;
	public float SpeedDecrement = 5.0f;
	private float scale;
	private float startScale = 0.0001f;
	private bool initScale;
	#endregion Fields
	#region Methods

	void Awake()
	{
		gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
		if (gameManager == null) Debug.LogError("GameManager is not found!");

		if(IndicatorSlider == null)Debug.LogError("Indicator is not assigned!"); 
	}

	public void SetPress()
	{
		if(IndicatorSlider.value > 0.33f)
		{
			gameManager.VibroCollisionCount = 20;
			gameManager.VibrateMainBet();
			Decrement();
			if (SoundManager.instance) 
			{
				SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_Shake, transform.position);
			}
		}
	}

	public void CheckBell()
	{
		Increment();
	}

	private void Decrement()
	{
		if(!initScale)
		{
			initScale = true;
		}
		scale = IndicatorSlider.value;
		scale-=0.3f;
		if(scale > 0.33f)
		{
			if(!Effect.activeSelf)Effect.SetActive(true); 
		}
		else
		{
			Effect.SetActive(false);
		}
		IndicatorSlider.value = scale;
	}

	private void Increment()
	{
		scale = IndicatorSlider.value;
		// Each call adds 0.33 × 0.0001 = 0.000033, so rising from 0 to 0.33 takes about 10,000
		// calls.
		scale+=0.33f*startScale;
		if(scale > 0.33f)Effect.SetActive(true); 
		IndicatorSlider.value = scale;
	}
	#endregion Methods

}
