// Stand-in for the GameAnalytics SDK and Unity Analytics: events are written to the log, not sent.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName, float eventValue) =>
			UnityEngine.Debug.Log("GameAnalytics.NewDesignEvent " + eventName + " " + eventValue);
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
			Debug.Log("Analytics.CustomEvent " + customEventName);
	}
}
