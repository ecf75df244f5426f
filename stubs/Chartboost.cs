// Ad stand-in for the Chartboost plugin: caching marks an ad ready, showInterstitial prints, a rewarded video
// is reported watched at once, and more apps are shown and closed at once.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public enum CBImpressionError { Internal, NoAdFound }

	public static class Chartboost
	{
		/// <summary>
		/// Ads are kept by kind alone and the location argument is ignored, unlike Chartboost,
		/// which caches each location apart.
		/// </summary>
		static readonly HashSet<string> cached = new HashSet<string>();

		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
		public static event Action<CBLocation> didDismissMoreApps;
		public static event Action<CBLocation> didCloseMoreApps;

		public static void cacheInterstitial(CBLocation location) { cached.Add("interstitial"); }
		public static void cacheRewardedVideo(CBLocation location) { cached.Add("video"); }
		public static void cacheMoreApps(CBLocation location) { cached.Add("more apps"); }
		public static bool hasInterstitial(CBLocation location) { return cached.Contains("interstitial"); }
		public static bool hasMoreApps(CBLocation location) { return cached.Contains("more apps"); }

		public static void showInterstitial(CBLocation location)
		{
			cached.Remove("interstitial");
			Console.WriteLine("[Chartboost] interstitial shown");
		}

		public static void showRewardedVideo(CBLocation location)
		{
			cached.Remove("video");
			Console.WriteLine("[Chartboost] rewarded video watched");
			didCompleteRewardedVideo?.Invoke(location, 0);
		}

		public static void showMoreApps(CBLocation location)
		{
			cached.Remove("more apps");
			Console.WriteLine("[Chartboost] more apps shown and closed");
			didCloseMoreApps?.Invoke(location);
		}
	}
}
