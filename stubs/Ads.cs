// Stand-ins for the ad services, which can't be had here: Unity Ads (Advertisement), the scene's
// AdMob interstitial object (GoogleMobileAdsDemoScript), Chartboost, and the GoogleMobileAds.Api
// types that src/GoogleMobileAds names. Nothing is shown: each counts what would be shown.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		/// <summary>The videos shown since Engine.Reset.</summary>
		public static int Shown { get; private set; }

		public static void Initialize(string gameId, bool testMode) => initialized = true;

		public static bool IsReady() => initialized;

		public static void Show() => Shown++;

		internal static void Reset()
		{
			initialized = false;
			Shown = 0;
		}
	}
}

/// <summary>The scene's interstitial ad object.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	/// <summary>The interstitials shown since Engine.Reset.</summary>
	public static int Shown { get; internal set; }

	public void ShowInterstitial() => Shown++;
}

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		/// <summary>The interstitials shown since Engine.Reset.</summary>
		public static int Shown { get; internal set; }

		public static void showInterstitial(CBLocation location) => Shown++;
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
