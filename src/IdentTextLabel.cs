using UnityEngine;

/// <summary>
/// Puts its text for a prize type (0-9) on the label of its object.
/// </summary>
public class IdentTextLabel : MonoBehaviour
{
	public string[] Texts;

	public void SetText(int type)
	{
		GetComponent<UILabel>().text = Texts[type];
	}
}
