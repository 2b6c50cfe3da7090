/*
 * Holds process-wide static settings that the hosting app fills in at startup: target platform,
 * host application, data folder, title, readme, file suffix, colours and theme. The factory
 * delegates let platform-specific code supply navigation and geocoding implementations that shared
 * code invokes. The Is* flags are computed on every read from OS_Platform, Host and FileSuffix,
 * and two of them are set directly by the host.
 */
using System;
using System.Collections.Generic;

namespace LanraVia
{
	public class PlatformDependant
	{
		public enum OS
		{
			_WindowsstoreappPhone,
			_Windowsstoreapp,
			_WP8,
			Android,
			IOS,
			AndroidXF,
			_WindowsstoreappPhoneXF,
			WindowsUwpXF,
			dontknow,
			WindowsQv7,
			MacOS,
			Windows
		}

		public enum HostApp
		{
			Qvm3,
			LanraVia1
		}
		/// <summary>
		/// Until it is assigned, Host holds the enum default Qvm3 (value 0), so IsLanraVia is
		/// false.
		/// </summary>
		public static HostApp Host { get; set; }

		// ReSharper disable once InconsistentNaming
		private static OS _os = OS.dontknow;
		/// <summary>
		/// The setter stores the value before checking it. Any value other than AndroidXF is
		/// therefore kept and then throws, so AndroidXF is the only value that is accepted without
		/// an exception.
		/// </summary>
		public static OS OS_Platform
		{
			get { return _os; }
			set
			{
				_os = value;
				if (_os != OS.AndroidXF)
				{
					throw new Exception("LanraVia.dll, remove build-argument ANDROID");
				}
			}
		}

		public static string WikiBase { get; set; }

		/// <summary>
		/// These factory delegates stay null until the host assigns them; shared code calls them to
		/// build an INavi for a route and its waypoints.
		/// </summary>
		public delegate Navi.INavi NaviTelogisCreateDelegate(Db.Route route, List<Db.RouteWaypoint> rwps);
		public static NaviTelogisCreateDelegate CreateTelogisNavi;

		public delegate Navi.INavi NaviQmrCreateDelegate(string qmrfile, Db.Route route, List<Db.RouteWaypoint> rwps);
		public static NaviQmrCreateDelegate CreateQmrNavi;

		public delegate Navi.INavi NaviHereCreateDelegate(Db.Route route, List<Db.RouteWaypoint> rwps);
		public static NaviHereCreateDelegate CreateHereNavi;

		public delegate Portal.IOnlinePortal GeocodingHereCreateDelegate();
		public static GeocodingHereCreateDelegate CreateHereGeocoder;

		public static string AppDataRootFolder; // /mnt/sdcard/Android/data
		private static string _applicationTitle;
		public static string ApplicationTitle
		{
			get { return _applicationTitle; }
			set
			{
				_applicationTitle = value;
			}
		}

		public static string Readme { get; set; }
		public static string FileSuffix { get; set; }

		public static string BackcolorHex { get; set; }

		public static string Theme { get; set; } = string.Empty;


		/// <summary>
		/// This is true only when FileSuffix is exactly "erm", matched case-sensitively.
		/// </summary>
		public static bool IsEasyRoutes { get { return FileSuffix == "erm"; } }
		public static bool IsQv7 { get { return OS_Platform == OS.WindowsQv7; } }
		public static bool IsIOS { get { return OS_Platform == OS.IOS; } }
		public static bool IsAndroid { get { return OS_Platform == OS.AndroidXF; } }
		public static bool IsUWP { get { return OS_Platform == OS.WindowsUwpXF; } }
		public static bool IsUWPMobile { get; set; }
		public static bool IsUWPMobileDarkTheme { get; set; }

		public static bool IsLanraVia { get { return Host == HostApp.LanraVia1; } }
		/// <summary>
		/// This is true for the iOS, Android and UWP platform values, or when either UWP mobile
		/// flag is set, whatever Host is.
		/// </summary>
		public static bool IsQVM { get { return IsIOS || IsAndroid || IsUWP || IsUWPMobile || IsUWPMobileDarkTheme; } }
	}
}
