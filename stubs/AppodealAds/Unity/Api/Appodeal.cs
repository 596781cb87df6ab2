// Plain stand-in for the ad SDK's entry point: each call goes to the one client that
// AppodealAdsClientFactory gives.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int REWARDED_VIDEO = 2;

		static IAppodealAdsClient client;

		static IAppodealAdsClient getInstance ()
		{
			return client ??= AppodealAdsClientFactory.GetAppodealAdsClient ();
		}

		public static void disableLocationPermissionCheck () => getInstance ().disableLocationPermissionCheck ();
		public static void initialize (string appKey, int adTypes) => getInstance ().initialize (appKey, adTypes);
		public static void setRewardedVideoCallbacks (IRewardedVideoAdListener listener) => getInstance ().setRewardedVideoCallbacks (listener);
		public static bool isLoaded (int adTypes) => getInstance ().isLoaded (adTypes);
		public static void show (int adTypes) => getInstance ().show (adTypes);
	}
}
