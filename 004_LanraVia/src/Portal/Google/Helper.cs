/*
 * Turns a Google Places/Geocoding JSON reply into search results for the map. ParseResult reads
 * the JSON through the nested Rootobject classes. Each result becomes a Waypoint wrapped as a
 * WaypointEx mark, with its details stacked into an info text. Status codes and exceptions are
 * reported through ErrorMessage instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using LanraVia.Db;
using LanraVia.Packages;

namespace LanraVia.Portal.Google
{
    class Helper
    {
        #region Google RESULT
        /// <summary>
        /// thissearch is not read here. The method returns a SearchResults object with a Marks
        /// list, empty if nothing parsed.
        /// </summary>
        internal static SearchResults ParseResult(string json, SearchJob thissearch)
        {
            var SR = new SearchResults();

            // IMarkEx
            SR.Marks = new List<IMarkEx>();

            // Any failure while reading or mapping is caught below, so callers check ErrorMessage
            // and do not handle exceptions.
            try
            {
                var gmap = HelperX.DeserialiseJsonString<Rootobject>(json);

                if (gmap != null)
                {
                    // Results are read only when status is OK, and other statuses produce no
                    // marks.
                    if (gmap.status == "OK")
                    {
                        foreach (var result in gmap.results)
                        {
                            // Each AddLine call adds a part of the result to the info text.
                            // Rating, type list and closed flag pass an empty string when missing,
                            // unset or false.
                            var info = "";
                            HelperX.AddLine(ref info, result.formatted_address);
                            HelperX.AddLine(ref info, result.vicinity);
                            HelperX.AddLine(ref info, result.rating > 0 ? "Rating " + result.rating : "");
                            HelperX.AddLine(ref info, result.types != null ? String.Join(", ", result.types) : "");
                            HelperX.AddLine(ref info, result.permanently_closed ? "permanently_closed" : "");
                            HelperX.AddLine(ref info, result.icon);

                            // Name falls back to the formatted address when the place has no name.
                            // Source holds the rating times ten with two digits, e.g. rating 4.5
                            // gives "@google/45" and no rating gives "@google/00".
                            var row = new LanraVia.Db.Waypoint
                            {
                                Name = String.IsNullOrEmpty(result.name) ? result.formatted_address : result.name,
                                Lat = result.geometry.location.lat,
                                Lon = result.geometry.location.lng,
                                Symbol = result.icon,
                                Source = "@google/" + (result.rating * 10).ToString("00"),
                                Info = info,
                            };

                            SR.Marks.Add(new WaypointEx(row));

                        }
                    }
                    else
                    {
                        // An empty result is not an error, so the message is set to empty text and
                        // Marks stays empty.
                        if (gmap.status == "ZERO_RESULTS")
                        {
                            SR.ErrorMessage = "";
                        }
                        else
                        {
                            SR.ErrorMessage = "Error: Google geocode returns: " + gmap.status + ", " + gmap.error_message;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception becomes the message; marks added before the failure stay in the
                // result.
                SR.ErrorMessage = HelperX.CreateExeptionMessage(ex);
            }
            return SR;
        }

        #region sub
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Shape of the JSON reply. Lowercase property names match the JSON keys, hence the
        /// naming-style warning is turned off.
        /// </summary>
        public class Rootobject
        {
            public Result[] results { get; set; }
            public string status { get; set; }
            public string error_message { get; set; }
        }

        public class Result
        {
            public Address_Components[] address_components { get; set; }
            public string formatted_address { get; set; }
            public Geometry geometry { get; set; }
            public string name { get; set; }
            public string place_id { get; set; }
            public string icon { get; set; }
            public string vicinity { get; set; }
            public bool permanently_closed { get; set; }
            public float rating { get; set; }
            public int user_ratings_total { get; set; }
            public string[] types { get; set; }
        }

        public class Address_Components
        {
            public string long_name { get; set; }
            public string short_name { get; set; }
            public string[] types { get; set; }
        }

        public class Geometry
        {
            public Location location { get; set; }
            public string location_type { get; set; }
        }

        /// <summary>
        /// Coordinates are read as float and copied straight into the waypoint's Lat/Lon.
        /// </summary>
        public class Location
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

#pragma warning restore IDE1006 // Naming Styles
#endregion
#endregion
    }
}
