// Stand-in for the AdLantis ad SDK: no ad is shown; a request prints one line.
using System;

namespace AdLantis.AdSdk
{
	public class AdlantisInterstitialNative
	{
		public static AdlantisInterstitialNative Instance { get; } = new AdlantisInterstitialNative();

		public void Show() { Console.WriteLine("adlantis interstitial"); }
	}
}
