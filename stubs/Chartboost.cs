// Stand-in for the Chartboost SDK, an ad service that is not rebuilt here: no ad can be fetched on
// this machine, so every interstitial fails to load.
using System;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation HomeScreen = new CBLocation ("Home Screen");
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () => name;
	}

	public enum CBImpressionError { NoAdFound }

	public static class Chartboost {
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didCloseInterstitial, didDismissInterstitial;

		public static void showInterstitial (CBLocation location) {
			Console.WriteLine ("Interstitial at " + location + " failed to load: " + CBImpressionError.NoAdFound);
			didFailToLoadInterstitial?.Invoke (location, CBImpressionError.NoAdFound);
		}
	}
}
