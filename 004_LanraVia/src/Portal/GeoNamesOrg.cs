/*
 * Searches the GeoNames web service for places by name and looks up a time zone for a coordinate.
 * Search builds a query URL from the SearchJob: user name, row limit, UI language, an optional
 * bounding box, and one of three name-match modes chosen by the job's Key. It downloads the XML
 * reply, and ParseResult deserialises it into geonames, turning each entry into a Waypoint wrapped
 * in WaypointEx. Download and parse failures come back as a SearchResults with ErrorMessage set
 * rather than as exceptions. GetTimezone downloads JSON into Rootobject and writes an offset into
 * the coordinate's More data.
 */
using LanraVia.Db;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Localization;
using LanraVia.Geo;
using System.Xml.Serialization;

namespace LanraVia.Portal
{
  public class GeoNamesOrg : IOnlinePortal
	{
		//https://www.geonames.org/export/geonames-search.html
		const string UrlApi = "http://api.geonames.org/search?&style=LONG&username={0}&maxRows={1}&lang={2}";

		public string Description => "Online den GeoNames.Org-Server durchsuchen";

		/// <summary>
		/// A fresh list is built on every read; the two keys here are the ones Search maps to a
		/// starts-with and a fuzzy name match, and any other Key falls through to a plain name
		/// query.
		/// </summary>
		public List<Category> Categories => new List<Category>() { new Category() { Key = "all", Label = "All (start)" }, new Category() { Key = "allfuzzy", Label = "All (fuzzy)" } };

		public async Task<SearchResults> Search(SearchJob thissearch)
		{
			// An empty UserId is overwritten on the passed SearchJob object itself, so the
			// caller's job keeps the new value afterwards.
			if (string.IsNullOrEmpty(thissearch.UserId))
				thissearch.UserId = "YOUR_GEONAMES_USERNAME";
			var url = string.Format(UrlApi, thissearch.UserId, thissearch.MaxResults.ToString(), AppResources.ResourceLanguage);

			var extrafilter = "&north={0}&south={1}&west={2}&east={3}";
			string operator_ = "" ;
			if (thissearch.Key == "all")
				operator_ = "&name_startsWith={0}";
			else if (thissearch.Key == "allfuzzy")
				operator_ = "&name={0}&fuzzy=0.8";
			else // default: contains
				operator_ = "&name={0}";

			SearchResults results;
			// The area filter is added only with a center and a non-zero radius; a zero radius
			// searches without any area restriction.
			if (thissearch.Center != null && thissearch.Radius_meter != 0)
			{
				var area = new LocationArea(thissearch.Center, thissearch.Radius_meter);
				url += string.Format(extrafilter, Units.FormatDouble5US(area.North), Units.FormatDouble5US(area.South), Units.FormatDouble5US(area.West), Units.FormatDouble5US(area.East));
			}
			// EscapeUriString runs before the phrase is appended, so the phrase is escaped only
			// once, by EscapeDataString, which also escapes reserved characters such as & and =
			// that would otherwise split the query.
			url = Uri.EscapeUriString(url);
			url += string.Format(operator_, Uri.EscapeDataString(thissearch.Phrase ?? ""));

			var helperWeb = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.text);

			results = helperWeb.IsOk ? ParseResult(helperWeb.ResultAsString, thissearch) : new SearchResults() { ErrorMessage = helperWeb.ErrorMessage };
			// Tag is copied on both the success and the error path, so the caller can match every
			// result to its job.
			results.Tag = thissearch.Tag;
			return results;
		}


		SearchResults ParseResult(string xml, SearchJob thissearch)
		{
			var temp = new SearchResults();
			temp.Marks = new List<IMarkEx>();
			try
			{
				// The deserialisation error comes back through the out parameter and is rethrown
				// so the single catch below turns it into ErrorMessage.
				var dsr = HelperX.DeserialiseXmlString<geonames>(xml, out Exception ex);
				if (ex != null)
					throw ex;

				if (dsr.totalResultsCount > 0)
				{
					foreach (var r in dsr.geoname)
					{
						var info = "";
						if (!string.IsNullOrEmpty(r.fcode))
							HelperX.AddToString(ref info, "\n", r.fcode + " " + r.fcodeName);
						// toponymName is added only when it differs from name, so the same text
						// never appears twice.
						if (!string.IsNullOrEmpty(r.toponymName) && r.toponymName != r.name)
							HelperX.AddToString(ref info, "\n", r.toponymName);
						if (!string.IsNullOrEmpty(r.countryCode))
							HelperX.AddToString(ref info, "\n", r.countryCode + " " + r.countryName);

						var wps = new Waypoint()
						{
							Name = r.name,
							Info = info.ToString(),
							Lat = (double)r.lat,
							Lon = (double)r.lng,
							Source = "@geonames",
						};
						temp.Marks.Add(new WaypointEx(wps, null));
					}
				}
			}
			catch (Exception e)
			{
				// Marks added before the exception stay in the list, so a result can carry both
				// some waypoints and an ErrorMessage.
				temp.ErrorMessage = HelperX.CreateExeptionMessage(e, true, null);
			}
			return temp;
		}
	}

	public class GeoNamesTimezones
	{
		/// <summary>
		/// Returns true whenever the download succeeds and parsing does not throw, even if neither
		/// offset gets set; any exception yields false.
		/// </summary>
		public static async Task<bool> GetTimezone(Coordinate coo)
		{
			try
			{
				var helperWeb = await HelperWeb.DownloadAsyncResult(string.Format("http://api.geonames.org/timezoneJSON?lat={0}&lng={1}&username=YOUR_GEONAMES_USERNAME", Units.FormatDouble5US(coo.Latitude), Units.FormatDouble5US(coo.Longitude)), HelperWeb.eWhat.text);
				if (helperWeb.IsOk)
				{
					var info = HelperX.DeserialiseJsonString <Rootobject>(helperWeb.ResultAsString);
					if (DateTime.TryParse(info.time, out DateTime dt))
					{
						// The offset is the location's time minus this machine's local clock,
						// rounded to 0.1 hour: a location time of 14:30 while the local clock
						// reads 12:00 gives 2.5. rawOffset is used only when time fails to parse,
						// and only within -24 to 24.
						coo.More.CurrentTimezomeOffset = (float)Math.Round((dt - DateTime.Now).TotalHours, 1);	
					}
					else if (HelperX.IsBetween(info.rawOffset, -24, 24))
						coo.More.GmtTimezomeOffset = info.rawOffset;
					return true;
				}
			}
			catch (Exception )
			{
			}
			return false;
		}

		/// <summary>
		/// GetTimezone reads only time and rawOffset from this object.
		/// </summary>
		public class Rootobject
		{
			public string sunrise { get; set; }
			public float lng { get; set; }
			public string countryCode { get; set; }
			public float gmtOffset { get; set; }
			public float rawOffset { get; set; }
			public string sunset { get; set; }
			public string timezoneId { get; set; }
			public float dstOffset { get; set; }
			public string countryName { get; set; }
			public string time { get; set; }
			public float lat { get; set; }
		}
	}

	/// <summary>
	/// The root element name comes from the class name, geonames, with no namespace.
	/// </summary>
	[XmlTypeAttribute(AnonymousType = true)]
	[XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class geonames
  {
    private int totalResultsCountField;
    private geonamesGeoname[] geonameField;
    private string styleField;
    /// <summary>
    /// Without an XML attribute marker this maps to a child element, not an attribute.
    /// </summary>
    public int totalResultsCount
    {
      get
      {
        return totalResultsCountField;
      }
      set
      {
        totalResultsCountField = value;
      }
    }

    /// <summary>
    /// Repeated geoname elements fill this array directly, without a wrapper element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("geoname")]
    public geonamesGeoname[] geoname
    {
      get
      {
        return geonameField;
      }
      set
      {
        geonameField = value;
      }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string style
    {
      get
      {
        return styleField;
      }
      set
      {
        styleField = value;
      }
    }
  }
}
