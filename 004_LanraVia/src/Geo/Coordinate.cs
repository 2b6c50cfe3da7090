/*
 * Holds one position with altitude, motion and time, plus extra values kept in a MoreValues object
 * that is created on first use. Normalize and IsOk check latitude and longitude and fold them back
 * into range. The ToString variants format the position for display, for messages and as a map
 * link. Static helpers compare coordinates, convert degrees into degree, minute and second parts,
 * and turn a position into a styled Waypoint.
 */
using System;

using LanraVia.Db;
using LanraVia.Db.Style;

namespace LanraVia.Geo
{
    public class Coordinate
    {
        #region public properties

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public double Depth { get; set; }
        public double Speed { get; set; }
        public double Course { get; set; }
        public DateTime Datetime { get; set; }

        MoreValues _more = null;
        /// <summary>
        /// Creates the MoreValues object on first read, so the getter returns null only after null
        /// has been assigned through the setter.
        /// </summary>
        public MoreValues More
        {
            get
            {
                if (_more == null)
                {
                    _more = new MoreValues();
                }
                return _more;
            }
            set { _more = value; }
        }

        public class MoreValues
        {
            public double HorizontalAccuracy { get; set; }
            public double VerticalAccuracy { get; set; }
            /// <summary>
            /// (UTC==GMT+0)
            /// </summary>
            public float CurrentTimezomeOffset { get; set; }
            public float GmtTimezomeOffset { get; set; }
            public Address Address { get; set; }
            public int Inclination { get; set; }
            public Tuple<double, double> Pixel { get; set; }
            public Gps.Fix Fix { get; set; }
        }

        public Units.eUnits Unit { get; set; } = Units.eUnits.CoordinateWgs84;

        #endregion


        #region constructors

        public Coordinate()
        {
            Latitude = 0;
            Longitude = 0;
            Altitude = 0;
        }
        /// <summary>
        /// Reads latitude, longitude and altitude from the first three array elements, so an array
        /// with fewer than three elements throws IndexOutOfRangeException.
        /// </summary>
        public Coordinate(double[] values)
            : this(values[0], values[1], values[2])
        {
        }
        public Coordinate(double lat, double lon)
        {
            Latitude = lat;
            Longitude = lon;
            Altitude = 0;
            Unit = Units.eUnits.CoordinateWgs84;
        }

        public Coordinate(double lat, double lon, Units.eUnits unit)
        {
            Latitude = lat;
            Longitude = lon;
            Altitude = 0;
            Unit = unit;
        }
        public Coordinate(LanraVia.Cyterix.LatLon latlon)
        {
            Latitude = latlon.Lat;
            Longitude = latlon.Lon;
            Altitude = latlon.Alt;
        }
        /// <summary>
        /// The accuracy values are set through More, so this constructor always creates the
        /// MoreValues object.
        /// </summary>
        public Coordinate(double lat, double lon, double alt, double course = 0, double speed = 0, DateTime datetime = new DateTime(), double horizontalaccuracy = 0, double verticalaccuracy = 0, double depth = 0)
        {
            Latitude = lat;
            Longitude = lon;
            Altitude = alt;
            Depth = depth;
            Course = course;
            Speed = speed;
            Datetime = datetime;
            More.HorizontalAccuracy = horizontalaccuracy;
            More.VerticalAccuracy = verticalaccuracy;
        }

        #endregion


        #region public methods

        /// <summary>
        /// Does nothing when IsOk already holds. Otherwise a latitude beyond a pole is reflected
        /// back over it and the longitude moved half a turn, then longitude is wrapped into
        /// -180..180. For example, latitude 100 with longitude 10 becomes latitude 80 with
        /// longitude 190, then longitude -170. A position at exactly 0,0 also fails IsOk, but no
        /// loop changes it.
        /// </summary>
        public void Normalize()
        {
            if (!IsOk)
            {
                while (Latitude < -90)
                {
                    Latitude = -180 - Latitude;
                    Longitude += 180;
                }
                while (Latitude > 90)
                {
                    Latitude = 180 - Latitude;
                    Longitude += 180;
                }

                while (Longitude < -180)
                {
                    Longitude += 360;
                }
                while (Longitude > 180)
                {
                    Longitude -= 360;
                }
            }
        }

        /// <summary>
        /// Latitude and longitude both zero counts as not set in every unit; WGS84 values must also
        /// pass the two HelperX.IsBetween range tests.
        /// </summary>
        public bool IsOk => Unit == Units.eUnits.CoordinateWgs84 ?
                                    !(Latitude == 0 && Longitude == 0) &&
                                    HelperX.IsBetween(Latitude, -90, +90) &&
                                    HelperX.IsBetween(Longitude, -360, +380)
                                :
                                    !(Latitude == 0 && Longitude == 0);

        public long GetHashLong()
        {
            return (long)(Latitude * 10000000000 + Longitude);
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so a MoreValues instance that already exists is
        /// shared by the clone and the original, and a change through More on one shows on the
        /// other.
        /// </summary>
        public Coordinate Clone()
        {
            return this.MemberwiseClone() as Coordinate;
        }

        /// <summary>
        /// Matches on exact equality or when both latitude and longitude differ by less than
        /// 0.000001 degree. Altitude and time are not compared, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool Equals(Coordinate ll)
        {
            if (ll.Latitude == Latitude && ll.Longitude == Longitude)
            {
                return true;
            }
            double targeterr = 0.000001;
            return Math.Abs(ll.Latitude - Latitude) < targeterr && Math.Abs(ll.Longitude - Longitude) < targeterr;
        }


        #region overide ToString()

        public override string ToString()
        {
            return string.Format("{0}°\t{1}°\t{2}m", Latitude.ToString(), Longitude.ToString(), Altitude.ToString());
        }

        public string ToString5()
        {
            return Latitude.ToString("F5") + " " + Longitude.ToString("F5") + " " + Datetime.ToLocalTime().ToString("HH:mm:ss");
        }
        public string ToString5s()
        {
            return Latitude.ToString("F5") + " " + Longitude.ToString("F5") + ", " + Units.ToStringDateShort(Datetime.ToLocalTime());
        }
        public string ToString4ll()
        {
            return Latitude.ToString("F4") + " " + Longitude.ToString("F4");
        }

        /// <summary>
        /// The position as a message: who sends it, the coordinate in the chosen coordinate system,
        /// the altitude, the local time, and an optional text.
        /// </summary>
        public string ToStringCoordinateForSend(string sender, string message)
        {
            return sender + ": " + Coordinatesystems.ToStringCoo(this) + ", " + Units.ToStringAlt(Altitude) + ", " + Datetime.ToLocalTime().ToString("g") + message;
        }

        /// <summary>
        /// A link that shows the position on the Bing map.
        /// </summary>
        public string ToStringCoordinateBing()
        {
            // Both values go through FormatDouble7US, and the same text serves as the map centre
            // and, with '_' in place of '~', as the pin position.
            var pos = Units.FormatDouble7US(Latitude) + "~" + Units.FormatDouble7US(Longitude);
            return "https://www.bing.com/maps?cp=" + pos + "&lvl=15&sp=point." + pos.Replace('~', '_');
        }

        #endregion

        #endregion

        #region static public methods

        public double[] ToArray => new double[] { Latitude, Longitude, Altitude };

        /// <summary>
        /// Splits a degree value into whole degrees, whole minutes, seconds and the sign, all as
        /// floats, taking the first three from the absolute value. For -10.5, 37800 seconds gives
        /// 10 degrees, the remainder of 1800 gives 30 minutes, the remaining 0 gives the seconds,
        /// and the sign is -1.
        /// </summary>
        public static float[] ToDms(double degree)
        {
            double value = Math.Abs(degree) * 3600;
            int d = (int)value / 3600;
            value %= 3600;
            int m = (int)(value / 60);
            value %= 60;
            return new float[] { d, m, (float)value, Math.Sign(degree) };
        }

        /// <summary>
        /// The waypoint holds this instance itself, not a copy. Its name is the prefix plus the
        /// four-decimal position, address data is applied only when an address is present, and the
        /// default waypoint style is applied last.
        /// </summary>
        public Waypoint ToWp(string nameprefix)
        {
            var wp = new Waypoint()
            {
                Name = nameprefix + " " + this.ToString4ll(),
                Coordinate = this
            };
            More.Address?.ApplyToMark(wp);
            DefaultStyles.ApplyDefaultStyle(DefaultStyles.StyleTypes.WaypointStyle, wp);
            return wp;
        }

        /// <summary>
        /// Returns a new instance on each read; it sits at 0,0, so IsOk is false for it.
        /// </summary>
        public static Coordinate Empty => new Coordinate();
        /// <summary>
        /// Two coordinates are close when their latitude and longitude each differ by less than
        /// min_dist_degree, which is 0.0001 degree by default.
        /// </summary>
        public static bool IsCoordinatesClose(Coordinate coo1, Coordinate coo2, double min_dist_degree = 0.0001, double min_delta_seconds = 1)
        {
            double lat = Math.Abs(coo1.Latitude - coo2.Latitude);
            double lon = Math.Abs(coo1.Longitude - coo2.Longitude);
            return lat < min_dist_degree && lon < min_dist_degree;
        }
        /// <summary>
        /// Adds to the latitude and longitude test of IsCoordinatesClose the condition that the
        /// altitude difference stays under min_delta_alt, which is 1 by default.
        /// </summary>
        public static bool IsLatLonAltClose(Coordinate coo1, Coordinate coo2, double min_dist_degree = 0.0001, float min_delta_alt = 1)
        {
            double lat = Math.Abs(coo1.Latitude - coo2.Latitude);
            double lon = Math.Abs(coo1.Longitude - coo2.Longitude);
            double alt = Math.Abs(coo1.Altitude - coo2.Altitude);
            return lat < min_dist_degree && lon < min_dist_degree && alt < min_delta_alt;
        }

        public static bool IsCoordinateOk(Coordinate coo)
        {
            return coo != null && coo.IsOk;
        }
        #endregion
    }
}
