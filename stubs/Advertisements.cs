// Stand-in for Unity Ads, an ad service that is not rebuilt here: it shows a blank ad and hands its
// result to the caller.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		// Finished, unless a test's own call sets another result for the next ad.
		public static ShowResult? nextResult;

		public static void Initialize (string gameId) {
		}

		public static void Show (string placementId, ShowOptions options) {
			var result = nextResult ?? ShowResult.Finished;
			nextResult = null;
			Console.WriteLine ("Ad shown (blank): " + result);
			options.resultCallback (result);
		}
	}
}
