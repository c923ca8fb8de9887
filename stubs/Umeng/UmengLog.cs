// Stand-in for the Umeng plug-in's UM_GameAnalytics namespace (UmengsdkTest imports it): here it
// holds what the game reported, for tests to read. Nothing is sent. The lists live as long as the
// process; a test clears them (UmengLog.Clear()) before it acts.
using System.Collections.Generic;

namespace UM_GameAnalytics {
	public static class UmengLog {
		// "adsClick", or "id/label" such as "coin_10000/end".
		public static List<string> events = new List<string>();
		// "item xamount for cash (source)" such as "Coin10000 x1 for 0.99 (AppStore)".
		public static List<string> payments = new List<string>();

		public static void Clear () {
			events.Clear();
			payments.Clear();
		}
	}
}
