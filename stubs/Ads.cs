// Stand-ins for the ad services the game calls (GssAdSdk, Chartboost, Unity Ads and the
// AlternateAdCall helper), not the services themselves: each prints what it was asked and shows
// nothing. A Chartboost interstitial is there only once it was cached; Unity Ads is ready once
// initialised.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GssAdSdk
{
	public static class TenlogixAds
	{
		public const int BannerTopLeftPosition = 0;
		public static void init(string data) { Console.WriteLine("[ads] TenlogixAds.init " + data); }
		public static void logScreen(string screen) { Console.WriteLine("[ads] TenlogixAds.logScreen " + screen); }
		public static void getBanner(string screen, int position, bool show) { Console.WriteLine("[ads] TenlogixAds.getBanner " + screen); }
		public static void getInterestitial(string screen) { Console.WriteLine("[ads] TenlogixAds.getInterestitial " + screen); }
		public static void destroyBanners() { Console.WriteLine("[ads] TenlogixAds.destroyBanners"); }
		public static void onApplicationQuit() { Console.WriteLine("[ads] TenlogixAds.onApplicationQuit"); }
	}

	/// <summary>The SDK calls one of these back when its network request ends.</summary>
	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallFailure(string errorMsg);
		public abstract void NetworkCallSuccess(string data);
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static HashSet<CBLocation> cached = new HashSet<CBLocation>();
		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }
		public static void cacheInterstitial(CBLocation location) { Console.WriteLine("[ads] Chartboost.cacheInterstitial"); cached.Add(location); }
		public static void showInterstitial(CBLocation location) { Console.WriteLine("[ads] Chartboost.showInterstitial"); cached.Remove(location); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialised;
		public static void Initialize(string appId, bool testMode) { Console.WriteLine("[ads] Advertisement.Initialize " + appId); initialised = true; }
		public static bool isReady() { return initialised; }
		public static void Show() { Console.WriteLine("[ads] Advertisement.Show video"); }
	}
}

public static class AlternateAdCall
{
	public static void CallInterstitialAd(string screen) { Console.WriteLine("[ads] AlternateAdCall.CallInterstitialAd " + screen); }
}
