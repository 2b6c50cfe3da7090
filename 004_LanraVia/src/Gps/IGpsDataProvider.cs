/*
 * A GPS data provider that is also an external data provider and must be disposed. Callers can
 * check its capabilities asynchronously, switch online GPS on or off, and set its source and
 * device limits. They can also subscribe to status, location and raw-data events.
 */
using System;
using System.Xml.Serialization;
using System.Threading.Tasks;

using Newtonsoft.Json;

using LanraVia.Db;
using LanraVia.Helper;
using LanraVia.Xml;
using LanraVia.Xml.Gpx;
using LanraVia.Geo;
using LanraVia.Xml.Kml;

namespace LanraVia.Gps
{
	public interface IGpsDataProvider : IExternalDataProvider, IDisposable
	{
		Task<Capabilities> CheckCapabilities ();

		ViewModel DataAsTempViewmodel { get; set; }

		event GpsStatusChangedDelegate OnGpsStatusChanged;
		event GpsLocationChangedDelegate OnGpsLocationChanged;

		event GpsRawDataDelegate OnRawData;

		bool GpsOnlineActive { get; set; }

		string Source { get; set; }

		GpsDeviceLimits Limits { get; set; }
	}
}
