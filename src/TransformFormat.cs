using UnityEngine;

public static class TransformFormat
{
	/// <summary>
	/// The screen's aspect ratio as "w:h", e.g. "9:16" for 1080 x 1920.
	/// </summary>
	public static string ScreenResolution
	{
		get
		{
			Vector2 ratio = AspectRatio.GetAspectRatio(Screen.width, Screen.height);
			return ratio.x + ":" + ratio.y;
		}
	}
}
