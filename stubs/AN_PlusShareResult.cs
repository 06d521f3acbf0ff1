// Stand-in for the Android native plugin's share result, which AN_PlusShareListener hands on.
public class AN_PlusShareResult
{
	public bool IsSucceeded { get; }

	public AN_PlusShareResult(bool succeeded)
	{
		IsSucceeded = succeeded;
	}
}
