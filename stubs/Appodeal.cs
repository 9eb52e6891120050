/*
 * Stand-in for the ad network's SDK (not the SDK itself). Initialize records the ad types; an ad
 * of an initialized type counts as loaded, and Show counts what was shown.
 */
using System.Collections.Generic;

namespace AppodealAds.Unity.Common { }

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int SKIPPABLE_VIDEO = 2;
		public const int REWARDED_VIDEO = 128;
		static int types;
		/// <summary>How many ads of each type were shown.</summary>
		public static readonly Dictionary<int, int> Shown = new Dictionary<int, int>();

		public static void disableLocationPermissionCheck() { }
		public static void confirm(int adTypes) { }
		public static void initialize(string appKey, int adTypes) { types |= adTypes; }
		public static bool isLoaded(int adType) { return (types & adType) == adType; }
		public static bool show(int adType)
		{
			if (!isLoaded(adType)) return false;
			int n;
			Shown.TryGetValue(adType, out n);
			Shown[adType] = n + 1;
			return true;
		}
	}
}
