using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : ExampleTest
{
	const string Rectangle = "Ads_MediumRectangle(Clone)";

	static AdsManager Ads { get { return GameObject.Find("AdsManager").GetComponent<AdsManager>(); } }

	[Fact]
	public void StartRegistersEverySpotShowsTheBannerAndHidesTheRectangle()
	{
		var started = Started;
		foreach (var spot in new[] { "icon1", "banner1", "rectangle1" })
			Assert.Contains("imobile registerInline publisher1 media1 " + spot + "\nimobile start " + spot + "\nimobile show " + spot, started);
		foreach (var spot in new[] { "fullscreen1", "wall1" })
			Assert.Contains("imobile registerFullScreen publisher1 media1 " + spot + "\nimobile start " + spot + "\n", started);
		// The banner is made visible at start.
		Assert.Contains("(banner1) visible True", started);
		// The rectangle is registered and shown at start but then hidden.
		Assert.Contains("(rectangle1) visible False", started);
	}

	[Fact]
	public void OneAdsManagerIsKeptAcrossLevels()
	{
		Example.NewAdsManager().SetActive(true);
		// Activating a second manager prints nothing. The check after the load is that only one
		// object named AdsManager remains.
		Assert.Equal("", Run());
		Run("load Shop");
		Assert.Single(Scene.Objects, g => g.name == "AdsManager");
	}

	[Fact]
	public void EmptySpotIdIsSkipped()
	{
		Scene.Reset();
		var manager = Example.NewAdsManager();
		manager.GetComponent<AdsManager>().Android_Wall_imobile_spotID = "";
		manager.SetActive(true);
		var started = Run();
		// With the wall spot ID empty, only the fullscreen1 spot is registered for full screen.
		Assert.Single(started.Split('\n'), line => line.StartsWith("imobile registerFullScreen"));
		Assert.Contains("registerFullScreen publisher1 media1 fullscreen1", started);
	}

	[Fact]
	public void IconAndBannerVisibility()
	{
		Assert.Contains("(icon1) visible False", Run("send AdsManager ImobileIconVIewSetting false"));
		Assert.Contains("(banner1) visible False", Run("send AdsManager ImobileBannerVIewSetting false"));
	}

	[Fact]
	public void RectangleOnPutsOneOverlayUnderTheCameraAndOffRemovesIt()
	{
		// Turning the rectangle on twice still leaves exactly one overlay clone.
		Assert.Contains("(rectangle1) visible True", Run("send AdsManager ImobileRectangleVIewSetting true", "send AdsManager ImobileRectangleVIewSetting true"));
		Assert.Single(Scene.Objects, g => g.name == Rectangle);
		// The overlay is parented to the main camera's transform.
		Assert.True(GameObject.Find(Rectangle).transform.parent == Camera.main.transform);
		Assert.Contains("(rectangle1) visible False", Run("send AdsManager ImobileRectangleVIewSetting false"));
		Assert.Null(GameObject.Find(Rectangle));
	}

	[Fact]
	public void RectangleCloseHidesTheAdAndItsOverlay()
	{
		Run("send AdsManager ImobileRectangleVIewSetting true");
		// Clicking the overlay runs Ads_MediumRectangleClose through Example.Click, which hides
		// the ad and removes the overlay.
		Assert.Contains("(rectangle1) visible False", Run("click " + Rectangle));
		Assert.Null(GameObject.Find(Rectangle));
	}

	[Fact]
	public void FullScreenAds()
	{
		Assert.Contains("imobile show fullscreen1 full screen", Run("send AdsManager ImobileFullScreenVIew"));
		Assert.Contains("adfurikun interstitial", Run("send AdsManager AdfurikunFullScreenVIew"));
		Assert.Contains("adlantis interstitial", Run("send AdsManager AdlantisFullScreenVIew"));
		Ads.Android_AdlantisInterstitial_ID = "";
		// With an empty Adlantis ID, the request prints nothing.
		Assert.Equal("", Run("send AdsManager AdlantisFullScreenVIew"));
	}

	[Fact]
	public void Walls()
	{
		Assert.Contains("android com.amoad.amoadsdk.unity.WallPlugin.showWall", Run("send AdsManager AdsShowAppliPromotion"));
		Assert.Contains("imobile show wall1 full screen", Run("send AdsManager AdsShowImobileWallVIew"));
	}

	[Fact]
	public void BackKeyShowsTheFullScreenAdOnce155SecondsLater()
	{
		// "key Escape" runs 1 frame and "wait 1.5" runs 91 more, which is about 1.517 s, so the ad
		// is not shown yet. "wait 0.1" adds 7 frames, bringing the total to about 1.633 s, and the
		// ad is shown once.
		Assert.DoesNotContain("fullscreen1", Run("key Escape", "wait 1.5"));
		Assert.Single(Run("wait 0.1", "wait 2").Split('\n'), line => line.Contains("show fullscreen1"));
		// The Menu key triggers the same single delayed full-screen ad.
		Assert.Single(Run("key Menu", "wait 2").Split('\n'), line => line.Contains("show fullscreen1"));
	}
}
