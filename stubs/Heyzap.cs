// Stand-in for the Heyzap ads SDK: no network; a fetch caches an ad once the SDK has started, and
// showing one logs it and uses it up.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;

	public static void start(string publisherId, int options)
	{
		started = true;
		Debug.Log("Heyzap: started for " + publisherId);
	}
}

public static class HZInterstitialAd
{
	static readonly HashSet<string> cached = new HashSet<string>();

	public static void fetch(string tag)
	{
		if (HeyzapAds.started) cached.Add(tag);
	}

	public static bool isAvailable(string tag) { return cached.Contains(tag); }

	public static void show(string tag)
	{
		if (cached.Remove(tag)) Debug.Log("Heyzap: shows interstitial " + tag);
	}
}
