/// @cond hide_from_document
using UnityEngine;
  

public class AN_PlusShareListener : MonoBehaviour {


	public delegate void PlusShareCallback(AN_PlusShareResult result);
	private static PlusShareCallback sharedCallback;

	/// <summary>
	/// Starts as an empty delegate, so a result that arrives before AttachBuilderCallback is simply
	/// dropped.
	/// </summary>
	private PlusShareCallback builderCallback = delegate(AN_PlusShareResult a) { };

	public AN_PlusShareListener ()
	{
	}

	public void AttachBuilderCallback(PlusShareCallback callback) {
		builderCallback = callback;
	}

	/// <summary>
	/// bool.Parse accepts only "true" or "false" in any case and throws otherwise; the parsed
	/// result goes to whichever callback is attached.
	/// </summary>
	private void OnPlusShareCallback(string res) {
		AN_PlusShareResult data = new AN_PlusShareResult(bool.Parse(res));
		builderCallback(data);
	}








}
/// @endcond
