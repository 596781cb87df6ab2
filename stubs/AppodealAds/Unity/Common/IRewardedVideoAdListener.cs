// Plain stand-in for the ad SDK: what a rewarded video tells its listener.
namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded ();
		void onRewardedVideoFailedToLoad ();
		void onRewardedVideoShown ();
		void onRewardedVideoClosed ();
		void onRewardedVideoFinished (int amount, string name);
	}
}
