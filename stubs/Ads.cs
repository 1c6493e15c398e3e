// Stand-in for the Reign ads plug-in (an ad service, not rebuilt): interstitial requests are recorded
// and logged; nothing is shown.
using UnityEngine;

namespace Reign
{
	public static class AdsServerCL
	{
		public static int interstitialRequests;

		public static void setShowInterstitial(bool show)
		{
			if (show)
				interstitialRequests++;
			Debug.Log("Ads: show interstitial " + show);
		}
	}
}
