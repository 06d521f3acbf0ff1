using UnityEngine;

/// <summary>
/// Shows the picture of a collected prize; CloseThroughTime on the same object hides it.
/// </summary>
public class PrizeCollectView : MonoBehaviour
{
	public UITexture PrizeTexture;

	/// <summary>
	/// One picture per prize type, in type order.
	/// </summary>
	public Texture[] PrizeTextures;

	/// <summary>
	/// prizeNumber is one-based, 1 to 10.
	/// </summary>
	public void VievPrizeTexture(int prizeNumber, GameObject prizeObject)
	{
		PrizeTexture.mainTexture = PrizeTextures[prizeNumber - 1];
	}
}
