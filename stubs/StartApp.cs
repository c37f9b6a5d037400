// Stand-in for the StartApp ad SDK's Unity wrapper: there is no ad network here, so each call is
// printed, and the wrapper keeps whether an ad is loaded or showing.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		internal static bool loaded, showing;

		public static void init() => Console.WriteLine("StartApp init");
		public static void showSplash() => Console.WriteLine("StartApp showSplash");

		public static void loadAd()
		{
			loaded = true;
			Console.WriteLine("StartApp loadAd");
		}

		public static void showAd()
		{
			showing |= loaded;
			loaded = false;
			Console.WriteLine("StartApp showAd");
		}

		// Closes a showing ad and answers true; with none showing, answers false.
		public static bool onBackPressed(string gameObjectName)
		{
			bool closed = showing;
			showing = false;
			Console.WriteLine($"StartApp onBackPressed({gameObjectName}): {closed}");
			return closed;
		}
	}
}
