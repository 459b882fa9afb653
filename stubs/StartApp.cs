// Stand-in for the StartApp ad SDK, an ad service that is not rebuilt here: it shows no ad and
// keeps each call in calls, so that a run can see them.
using System.Collections.Generic;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { TOP }

		public static List<string> calls = new List<string> ();

		public static void loadAd () => calls.Add ("loadAd");
		public static void showAd () => calls.Add ("showAd");
		public static void addBanner (BannerType type, BannerPosition position) => calls.Add ("addBanner " + type + " " + position);
		public static void removeBanner (BannerPosition position) => calls.Add ("removeBanner " + position);

		// There is no exit ad to show.
		public static bool onBackPressed (string gameObjectName)
		{
			calls.Add ("onBackPressed " + gameObjectName);
			return false;
		}
	}
}
