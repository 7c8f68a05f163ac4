// Stand-in for the MoPub ad service's Unity plug-in, not the real service: it takes the calls the
// scripts make and shows nothing.
public enum MoPubAdPosition
{
	TopLeft
}

public static class MoPubAds
{
	public const string _bannerAdUnitId = "", _interstitialOnStartId = "", _onExit = "", _onPause = "", _interstitialOnGpEndId = "";

	public static void createBanner (string adUnitId, MoPubAdPosition position)
	{
	}

	public static void requestInterstitalAd (string adUnitId)
	{
	}

	public static void hideBanner (bool shouldHide)
	{
	}
}
