// Stand-in for GoogleMobileAdsDemoScript, the Google Mobile Ads interstitial wrapper: it loads
// nothing from the network and only records that an interstitial was shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript
{
	bool loaded;
	public void RequestInterstitial()
	{
		loaded = true;
	}
	public void showInterstitial()
	{
		if (loaded)
			Seen.Event("interstitial shown");
	}
}
