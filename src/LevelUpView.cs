using UnityEngine;

public class LevelUpView : MonoBehaviour 
{
	void OnEnable()
	{
	}

	void Update () 
	{
		// Hidden while the prize viewer holds the game in ViewMenu mode.
		if (GameManager.instance.gameMode == GameManager.GameMode.ViewMenu)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}
}
