namespace AppodealAds.Unity.Common 
{
	/// <summary>
	/// Platform level interface to subscribe on banner view state changes.
	/// </summary>
	public interface IBannerAdListener 
	{
	    /// <summary>
	    /// Callbacks for banner load, load failure, display and click.
	    /// </summary>
	    void onBannerLoaded();
	    void onBannerFailedToLoad();
	    void onBannerShown();
	    void onBannerClicked ();
	}
}
