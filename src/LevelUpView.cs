using UnityEngine;

public class LevelUpView : MonoBehaviour 
{
	void OnEnable()
	{
	}

	void Update () 
	{
		// Its children are hidden while the prize viewer holds the game in ViewMenu mode. The object
		// itself stays active, so that Update runs and shows them again once the viewer closes.
		if (GameManager.instance.gameMode == GameManager.GameMode.ViewMenu)
		{
			foreach (Transform child in transform) child.gameObject.SetActive(false);
		}
		else
		{
			foreach (Transform child in transform) child.gameObject.SetActive(true);
		}
	}
}
