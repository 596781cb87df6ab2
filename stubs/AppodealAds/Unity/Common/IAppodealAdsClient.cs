// Plain stand-in for the ad SDK: the calls that a platform client answers.
namespace AppodealAds.Unity.Common
{
	public interface IAppodealAdsClient
	{
		void disableLocationPermissionCheck ();
		void initialize (string appKey, int adTypes);
		void setRewardedVideoCallbacks (IRewardedVideoAdListener listener);
		bool isLoaded (int adTypes);
		void show (int adTypes);
	}
}
