// Stand-in for the i-mobile ad SDK: no ad is fetched or drawn. Each call prints one line of what was
// asked; it keeps the registered spots and the ad views it made, which its callers read back.
using System;
using System.Collections.Generic;

public static class IMobileSdkAdsViewUtility
{
	// Pixels at density 1.
	public static int getDensitySize(int px) { return px; }
}

public class IMobileIconParams
{
	public int iconNumber;
	public bool iconTitleEnable;
}

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType { AD_TYPE_BANNER, AD_TYPE_RECTANGLE, AD_TYPE_ICON }
	public enum AdAlignPosition { AD_ALIGN_CENTER }
	public enum AdValignPosition { AD_VALIGN_CENTER, AD_VALIGN_BOTTOM }

	static readonly HashSet<string> inlineSpots = new HashSet<string>(), fullScreenSpots = new HashSet<string>();
	static readonly List<string> views = new List<string>();

	public static void registerInline(string publisherId, string mediaId, string spotId)
	{
		inlineSpots.Add(spotId);
		Console.WriteLine("imobile registerInline " + publisherId + " " + mediaId + " " + spotId);
	}

	public static void registerFullScreen(string publisherId, string mediaId, string spotId)
	{
		fullScreenSpots.Add(spotId);
		Console.WriteLine("imobile registerFullScreen " + publisherId + " " + mediaId + " " + spotId);
	}

	public static void start(string spotId) { Console.WriteLine("imobile start " + spotId); }

	public static void show(string spotId)
	{
		Console.WriteLine("imobile show " + spotId + (fullScreenSpots.Contains(spotId) ? " full screen" : ": not registered"));
	}

	public static int show(string spotId, AdType type, int x, int y, IMobileIconParams iconParams = null)
	{
		return ShowInline(spotId, type + " at " + x + "," + y + (iconParams == null ? "" : " icons " + iconParams.iconNumber));
	}

	public static int show(string spotId, AdType type, AdAlignPosition align, AdValignPosition valign)
	{
		return ShowInline(spotId, type + " " + align + " " + valign);
	}

	// A new ad-view id, or -1 when the spot was never registered.
	static int ShowInline(string spotId, string how)
	{
		if (!inlineSpots.Contains(spotId))
		{
			Console.WriteLine("imobile show " + spotId + ": not registered");
			return -1;
		}
		views.Add(spotId);
		Console.WriteLine("imobile show " + spotId + " " + how + ": view " + views.Count);
		return views.Count;
	}

	public static void setVisibility(int adViewId, bool visible)
	{
		bool known = adViewId >= 1 && adViewId <= views.Count;
		Console.WriteLine("imobile view " + adViewId + (known ? " (" + views[adViewId - 1] + ") visible " + visible : ": none"));
	}
}
