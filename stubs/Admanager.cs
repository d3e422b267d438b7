// Stand-in for the ad network (Admanager), which is not here: it shows no ad and only logs that one was asked.
using UnityEngine;

public static class Admanager
{
	public static void ShowBanner()
	{
		Debug.Log("Ad asked: banner");
	}

	public static void showUnityAds()
	{
		Debug.Log("Ad asked: interstitial");
	}
}
