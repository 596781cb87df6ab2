// Plain stand-in for the ad network: every ad type that is initialized counts as loaded, a shown
// ad plays nothing and writes one line, and a rewarded video always finishes.
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Android
{
	public class AndroidAppodealClient : IAppodealAdsClient
	{
		int loaded;
		IRewardedVideoAdListener listener;

		public void disableLocationPermissionCheck ()
		{
		}

		public void initialize (string appKey, int adTypes)
		{
			loaded |= adTypes;
		}

		public void setRewardedVideoCallbacks (IRewardedVideoAdListener listener)
		{
			this.listener = listener;
			if (isLoaded (Appodeal.REWARDED_VIDEO))
			{
				listener.onRewardedVideoLoaded ();
			}
		}

		public bool isLoaded (int adTypes)
		{
			return (loaded & adTypes) == adTypes;
		}

		public void show (int adTypes)
		{
			if (adTypes == Appodeal.REWARDED_VIDEO && isLoaded (adTypes))
			{
				Console.WriteLine ("Ad: rewarded video shown");
				listener.onRewardedVideoShown ();
				listener.onRewardedVideoFinished (1, "reward");
				listener.onRewardedVideoClosed ();
			}
			if (adTypes == Appodeal.INTERSTITIAL && isLoaded (adTypes))
			{
				Console.WriteLine ("Ad: interstitial shown");
			}
		}
	}
}
