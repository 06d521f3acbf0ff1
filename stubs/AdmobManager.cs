// Stand-in for the AdMob ad plugin: no ads are shown; the banner's state is printed.
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
	public static AdmobManager instance;

	void Awake()
	{
		instance = this;
	}

	public void hideAdmobBanner()
	{
		Debug.Log("Ad banner hidden");
	}

	public void showAdmobBanner()
	{
		Debug.Log("Ad banner shown");
	}
}
