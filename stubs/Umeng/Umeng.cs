// Stand-in for the Umeng analytics plug-in: Analytics and GA only record what the game reports
// in UM_GameAnalytics.UmengLog, so that tests can read it, and log it. Nothing is sent.
using UnityEngine;
using UM_GameAnalytics;

namespace Umeng {
	public static class Analytics {
		public static void StartWithAppKeyAndChannelId (string appKey, string channelId) {
			Debug.Log("Umeng (stand-in, nothing sent): started, channel " + channelId);
		}

		public static void Event (string eventId) {
			Record(eventId);
		}

		public static void Event (string eventId, string label) {
			Record(eventId + "/" + label);
		}

		static void Record (string entry) {
			UmengLog.events.Add(entry);
			Debug.Log("Umeng (stand-in, nothing sent): event " + entry);
		}
	}

	public static class GA {
		public enum PaySource {
			AppStore = 1
		}

		public static void Pay (double cash, PaySource source, string item, int amount, double price) {
			string entry = item + " x" + amount + " for "
				+ cash.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " (" + source + ")";
			UmengLog.payments.Add(entry);
			Debug.Log("Umeng (stand-in, nothing sent): pay " + entry);
		}
	}
}
