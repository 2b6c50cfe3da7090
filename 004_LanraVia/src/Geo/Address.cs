/*
 * Builds readable address text from separately stored address parts and copies it onto a map
 * point. Long joins the finer parts first and the broad parts last, then caches the result. Short
 * takes the first two comma-separated pieces of Default. ApplyToMark reads both and writes them to
 * the mark's Name and Info. All joining goes through HelperX.AddToString with a comma and space
 * separator.
 */
using System;
using System.Collections.Generic;
using LanraVia.Db;

namespace LanraVia.Geo
{
    public class Address
    {
        public double Lat = 0;
        public double Lon = 0;

        public string Building { get; set; }
        public string Road { get; set; }
        public string StreetNumber { get; set; }
        public string Residential { get; set; }
        public string Suburb { get; set; }

        public string County { get; set; }
        public string Locality { get; set; }
        public string City { get; set; }
        public string Town { get; set; }
        public string Region { get; set; }

        public string Postcode { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }

        public string Surface { get; set; }
        /// <summary>
        /// Readable only inside the class: it is the fallback for Long and the only source for
        /// Short.
        /// </summary>
        public string Default { private get; set; }

        private string _extra = "";
        public string Extra => _extra;

        public void AddToExtra(string value)
        {
            HelperX.AddToString(ref _extra,", ",value);
        }

        /// <summary>
        /// Cache for Long; while it is null or blank the getter rebuilds it.
        /// </summary>
        string _long = null;
        public string Long
        {
            get
            {
                // Once a non-blank text is built, it is returned unchanged even if fields are set
                // later.
                if (string.IsNullOrWhiteSpace(_long))
                {
                    _long = "";
                    Add(ref _long, Building);
                    Add(ref _long, RoadAndNumber);

                    Add(ref _long, Residential ?? Suburb);
                    Add(ref _long, Locality);

                    Add(ref _long, Town ?? City);

                    // Skips postcodes made only of zeros, e.g. "00000" is empty after removing
                    // zeros and is left out, while "10001" is kept.
                    if (!String.IsNullOrWhiteSpace(Postcode) && !String.IsNullOrWhiteSpace(Postcode.Replace("0", "")))
					{
                        Add(ref _long, Postcode);
					}

                    // For a "us" code in any letter case, county and region take the place of the
                    // country.
                    if (!String.IsNullOrWhiteSpace(CountryCode) && CountryCode.ToLower() == "us")
                    {
                        Add(ref _long, County);
                        Add(ref _long, Region);
                    }
                    else
                    {
                        Add(ref _long, Country ?? CountryCode);
                    }

                    // When no part was added, Default is used; if that is blank too, the text is
                    // rebuilt on the next read.
                    if (string.IsNullOrWhiteSpace(_long)) _long = Default;
                }

                return _long;
            }
        }

        string RoadAndNumber
        {
            get
            {
                var roadandnumber = Road;

                if (!System.String.IsNullOrEmpty(StreetNumber))
                {
                    roadandnumber = roadandnumber + " " + StreetNumber;
                }
            
                return roadandnumber;
            }
        }

        string _short = null;
        public string Short
        {
            get
            {
                // Rebuilt from Default on every read and never null, e.g. Default "Cafe, 12 High
                // St, Springfield" yields the joined pieces "Cafe" and "12 High St".
                _short = "";

                if (!System.String.IsNullOrEmpty(Default))
                {
                    var defs = Default.Split(',');
                    var o = new List<int> {0, 1};
                    foreach (var i in o)
                    {
                        if (defs.Length > i)
                        {
                            Add(ref _short, defs[i].Trim());
                        }
                    }
                }

                return _short;
            }
        }

        public Address()
        {
            Lat = 0;
            Lon = 0;
        }

        public long Id { get; set; }

        public void ApplyToMark(IMark waypoint)
        {
            // Short is never null, so Name is always overwritten; Info is left alone only when
            // nothing was added and Default is null.
            if (Short != null) waypoint.Name = Short;
            if (Long != null) waypoint.Info = Long;
        }

        void Add(ref string s, string value)
        {
            // Only null parts are skipped here; empty strings still go to HelperX.AddToString.
            if (value != null)
            {
                HelperX.AddToString(ref s, ", ", value);
            }
        }
    }
}
