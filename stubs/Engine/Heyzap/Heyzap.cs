// Stand-in for the Heyzap ad service: no ad is ever loaded; Show only logs.
using UnityEngine;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable() { return false; }

		public static void Show() { Debug.Log("[ads] interstitial requested, none available"); }
	}
}
