// Stand-in for the NGUI widgets that the scripts use: a label's text, a sprite, a slider's value
// (kept between 0 and 1) and a texture widget. Nothing is drawn.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	float current;

	public float value
	{
		get { return current; }
		set { current = Math.Clamp(value, 0f, 1f); }
	}
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
