/*
 * Throttles progress reports and estimates the time left from the speed between successive calls.
 * All state is static, so every caller shares the same last-report time, percent and position.
 */
using System;

namespace LanraVia
{
	public class ReportProgressHelper
	{
		private static int _lastPercent = -99;
		private static DateTime _lastReport = DateTime.MinValue;
		private static DateTime _lastRemaining = DateTime.MinValue;
		public static bool NewProgress(int percent, int min_seconds = 2)
		{
			DateTime now = DateTime.Now;
			// A report is due only when more than min_seconds have passed and the percent has
			// changed by at least 1. The first call always passes because _lastReport starts at
			// MinValue and _lastPercent at -99.
			if ( (now - _lastReport).TotalSeconds > min_seconds && Math.Abs(percent - _lastPercent) >= 1)
			{
				_lastReport = now;
				_lastPercent = percent;
				return true;
			}
			return false;
		}

		private static long _lastCurrent = long.MaxValue;
		private static TimeSpan CalcTimeRemaining(long current, long total)
		{
			double calc = 0;
			// On the first call (_lastCurrent is MaxValue) or when current has not grown, calc
			// stays 0. Example: current goes from 100 to 300 in 2 s, giving 100 per second, and
			// with total 1000 that leaves 700 s.
			if (current > _lastCurrent)
			{
				TimeSpan need = DateTime.Now - _lastRemaining;
				double speed = (current - _lastCurrent) / (double)need.TotalSeconds;
				calc = (total - current) / speed;
			}

			_lastRemaining = DateTime.Now;
			_lastCurrent = current;

			return new TimeSpan(0, 0, (int)calc);
		}
		public static string TimeRemaining(long current, long total)
		{
			TimeSpan span = CalcTimeRemaining(current, total);
			// A zero estimate yields an empty string, so nothing is appended on the first call.
			if (span.TotalSeconds > 0)
			{
				return ", " + Geo.Units.ToStringDuration(span) + " ";
			}
			return string.Empty;
		}
	}
}
