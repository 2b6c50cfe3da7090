/*
 * Fetches the current weather for a search center from OpenWeatherMap and returns it as one
 * waypoint. The waypoint's name shows temperature, pressure and humidity, and its symbol is the
 * condition icon. Results are cached per whole-degree latitude/longitude cell for 30 minutes in an
 * instance cache, and Instance() hands out one shared object so callers share that cache. On a
 * cache hit, a clone moved to the exact center is returned and no request is made.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Localization;
using System.Xml.Serialization;
using LanraVia.Geo;
using System.Linq;
using System.Net.Http;
using System.IO.Compression;
using Newtonsoft.Json;
using LanraVia.Db.Style;

namespace LanraVia.Portal
{
    public class OpenWeather : IOnlinePortal
    {
        static IOnlinePortal _instance;
        public static IOnlinePortal Instance()
        {
            if (_instance == null) _instance = new OpenWeather();
            return _instance;
        }

        public string Description
        {
            get { return "Online das aktuelle Wetter abfragen"; }
        }

        /// <summary>
        /// A new empty list is built on each read.
        /// </summary>
        public List<Category> Categories
        {
            get { return new List<Category>(); }
        }

        ObjectCache<string, Waypoint> _cache = new ObjectCache<string, Waypoint>();

        public async Task<SearchResults> Search(SearchJob thissearch)
        {
            const string apikey = "YOUR_OPENWEATHER_API_KEY"; //get on openweather
            // Doubled braces in the interpolated string yield literal {0}, {1} and {2} for
            // string.Format below. units=metric requests Celsius values.
            string server = $"https://api.openweathermap.org/data/2.5/weather?lat={{0}}&lon={{1}}&APPID={{2}}&units=metric";

            var latLon = thissearch.Center;

            // The cache key rounds to whole degrees, so 48.78/9.18 gives "49_9" and nearby centers
            // in the same cell share one entry.
            string key = latLon.Latitude.ToString("0") + "_" + latLon.Longitude.ToString("0");

            if (_cache.ContainsKey(key))
            {
                // Entries up to 30 minutes old, judged by DatetimeLocal, are served from the
                // cache; older ones fall through to a new request.
                if (_cache[key].DatetimeLocal.NotOlderThen(TimeSpan.FromMinutes(30)))
                {
                    var res0 = new SearchResults();
                    // The clone lets the copy move to the exact center without changing the cached
                    // waypoint. The WaypointEx gets the hash of the new coordinate.
                    var w = _cache[key].Clone as Waypoint;
                    w.Lat = latLon.Latitude;
                    w.Lon = latLon.Longitude;
                    res0.Marks.Add(new WaypointEx(w, null, w.Coordinate.GetHashLong()));
                    res0.Tag = thissearch.Tag;
                    return res0;
                }
            }

            // The request itself uses the rounded coordinates, so the returned weather belongs to
            // the cell rather than the exact center.
            string url = string.Format(server, latLon.Latitude.ToString("0"), latLon.Longitude.ToString("0"), apikey);

            var resultweb = await HelperWeb.DownloadAsyncResult(System.Uri.EscapeUriString(url), (HelperWeb.eWhat.text));

            SearchResults res;
            if (resultweb.IsOk)
            {
                res = await ParseResult(resultweb.ResultAsString, thissearch);
                
                // Only the first mark is cached, and only when parsing produced one.
                if (res.Marks.Count > 0)
                    _cache.AddItem(key, res.Marks[0].Mark as Waypoint);
            }
            else
                res = new SearchResults() { ErrorMessage = resultweb.ErrorMessage };
            
            res.Tag = thissearch.Tag;
            return res;
        }

        /// <summary>
        /// Builds the waypoint from the JSON. Fields that are null are skipped by
        /// NullValueHandling.Ignore, and any $type names in the JSON are not honoured.
        /// </summary>
        async Task<SearchResults> ParseResult(string json, SearchJob thissearch)
        {
            //icon meaning https://openweathermap.org/weather-conditions

            var results = new SearchResults();
            try
            {
                var rootobject = JsonConvert.DeserializeObject<Rootobject>(json, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None,
                    NullValueHandling = NullValueHandling.Ignore,
                });

                // Only the first weather condition is used. An empty list throws with the raw JSON
                // in the message, and that error ends up in ErrorMessage.
                var weather = rootobject.weather.FirstOrDefault();
                if (weather == null)
                {
                    throw new Exception("data.weather == null!\n" + json);
                }

                //default weather icon
                var wp = new Waypoint()
                {
                    Name = rootobject.main.temp.ToString("0°C ") + rootobject.main.pressure.ToString("0hPa ") + rootobject.main.humidity.ToString("0") + "%",
                    Info = json,
                    Datetime = DateTime.UtcNow,
                    Lat = rootobject.coord.lat,
                    Lon = rootobject.coord.lon,
                    Source = "@openweathermap.org"

                };

                // The default weather style is applied first. Symbol is then replaced by the icon
                // URL built from weather.icon and loaded inline as base64. The name was built from
                // rounded values, so temp 21.4, pressure 1013 and humidity 60 give "21°C 1013hPa
                // 60%".
                DefaultStyles.ApplyDefaultStyle(DefaultStyles.StyleTypes.WeatherIcon, wp);
                wp.Symbol = "https://openweathermap.org/img/w/" + weather.icon.Trim() + ".png";
                await MarkStyleFactory<string>.LoadWebIconAsBase64(wp);
                results.Marks.Add(new WaypointEx(wp, null, wp.Coordinate.GetHashLong()));
            }
            catch (Exception e)
            {
                // Any failure leaves Marks empty, so Search caches nothing for it.
                results.ErrorMessage = e.CreateExeptionMessage(true);
            }

            return results;
        }

        /// <summary>
        /// Mirrors the JSON reply. Json.NET matches property names case-insensitively, but _base
        /// does not match "base", so it stays null.
        /// </summary>
        public class Rootobject
        {
            public Coord coord { get; set; }
            public Weather[] weather { get; set; }
            public string _base { get; set; }
            public Main main { get; set; }
            public Wind wind { get; set; }
            public Clouds clouds { get; set; }
            public int dt { get; set; }
            public Sys sys { get; set; }
            public int id { get; set; }
            public string name { get; set; }
            public int cod { get; set; }
        }

        /// <summary>
        /// Coordinates as float, copied into the waypoint's Lat and Lon.
        /// </summary>
        public class Coord
        {
            public float lon { get; set; }
            public float lat { get; set; }
        }

        public class Main
        {
            public float temp { get; set; }
            public float pressure { get; set; }
            public int humidity { get; set; }
            public float temp_min { get; set; }
            public float temp_max { get; set; }
            public float sea_level { get; set; }
            public float grnd_level { get; set; }
        }

        public class Wind
        {
            public float speed { get; set; }
            public float deg { get; set; }
        }

        public class Clouds
        {
            public int all { get; set; }
        }

        public class Sys
        {
            public float message { get; set; }
            public string country { get; set; }
            public int sunrise { get; set; }
            public int sunset { get; set; }
        }

        public class Weather
        {
            public int id { get; set; }
            public string main { get; set; }
            public string description { get; set; }
            public string icon { get; set; }
        }
    }
}
