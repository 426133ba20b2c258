// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad service that is not rebuilt. No ad
// is shown; Show answers Finished, or the result that the host part chose.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		[Flags]
		public enum DebugLevel { NONE = 0, INFO = 1, DEBUG = 2, WARNING = 4, ERROR = 8 }

		public static bool isSupported = true;
		public static bool allowPrecache;
		public static DebugLevel debugLevel;
		public static bool isInitialized { get; private set; }
		public static string gameId { get; private set; }
		public static bool testMode { get; private set; }

		// What Show answers; the host part's to choose.
		public static ShowResult result = ShowResult.Finished;

		internal static void Reset() {
			isInitialized = allowPrecache = testMode = false;
			gameId = null;
			debugLevel = DebugLevel.NONE;
			result = ShowResult.Finished;
		}

		public static void Initialize(string appId, bool testMode) {
			gameId = appId;
			Advertisement.testMode = testMode;
			isInitialized = true;
		}

		public static bool isReady(string zoneId = null) {
			return isInitialized;
		}

		public static void Show(string zoneId = null, ShowOptions options = null) {
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Failed, Skipped, Finished }
}
