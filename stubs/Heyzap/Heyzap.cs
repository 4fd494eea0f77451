// Stand-in for the Heyzap ads SDK: no ad network. Calls are logged; a rewarded video is available
// only when a test sets HZIncentivizedAd.available, and its result is the one the test reports.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 1;
	public static void start(string publisherId, int flags) { Debug.Log("HeyzapAds.start"); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("HZInterstitialAd.show " + tag); }
	public static void fetch(string tag) { Debug.Log("HZInterstitialAd.fetch " + tag); }
}

public static class HZIncentivizedAd
{
	public delegate void AdDisplayListener(string adState, string adTag);
	/// <summary>Set by a test's own call only.</summary>
	public static bool available;
	static AdDisplayListener listener;
	static string shownTag;

	public static bool isAvailable(string tag) { return available; }
	public static void show(string tag)
	{
		if (!available) return;
		shownTag = tag;
		Debug.Log("HZIncentivizedAd.show " + tag);
	}
	public static void fetch(string tag) { Debug.Log("HZIncentivizedAd.fetch " + tag); }
	public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
	internal static void Clear() { available = false; listener = null; shownTag = null; }

	/// <summary>A test's own call: reports the shown ad's result to the listener the script set.</summary>
	public static void Report(string adState)
	{
		if (shownTag != null && listener != null) listener(adState, shownTag);
	}
}
