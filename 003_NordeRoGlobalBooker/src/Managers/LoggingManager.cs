/*
 * Writes data's first entry to the Android debug log and sends all entries as an App Center
 * Analytics event; data needs at least one entry.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Microsoft.AppCenter.Analytics;


namespace NordeRo.GlobalBooker.Managers
{
	public class LoggingManager
	{
		public static void Log(IDictionary<string, string> data)
		{
			Android.Util.Log.Debug("WhiteLabel", data.Keys.ElementAt(0) + " - " + data.Values.ElementAt(0));
			Analytics.TrackEvent(Models.GlobalBookerModel.Instance.LogEventName, data);
		}
	}
}
