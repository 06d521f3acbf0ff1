using UnityEngine;

/// <summary>
/// The prize viewer's sell button; InitPrizePanelData tells it which prize is selected.
/// </summary>
public class SellPrize : MonoBehaviour
{
	public int Type;
	public int SubType;

	void OnClick()
	{
		PrizeManager.instance.SellPrize(Type, SubType);
	}
}
