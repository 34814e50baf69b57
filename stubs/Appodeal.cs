// Stand-in for the Appodeal ad SDK: no ad is fetched; every ad counts as loaded, and showing one is
// written to the log.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public static bool isLoaded(int adTypes) { return true; }

		public static bool show(int adTypes)
		{
			Debug.Log("ad shown " + adTypes);
			return true;
		}
	}
}
