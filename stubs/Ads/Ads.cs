// Stand-in for the ad SDK (AMEvents, AMConfigsParser): shows no ads.
using UnityEngine;

public static class AMEvents
{
	public static class Ad
	{
		public static class Banner
		{
			public static bool IsAdDisabled() { return false; }
		}

		public static class Interstitial
		{
			public static int shown;
			public static void ShowMandatoryInterstitial()
			{
				shown++;
				Debug.Log("Ad: interstitial (stand-in, nothing shown)");
			}
		}
	}
}

public static class AMConfigsParser
{
	public static class AMBuildParamsInside
	{
		public static bool unlock;
	}
}
