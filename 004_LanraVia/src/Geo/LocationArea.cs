/*
 * Models a rectangular area by its north, west, south and east edges, in WGS84 degrees by default
 * or in another unit set through Unit. A new area starts with inverted extremes, so the Join
 * overloads used by the list constructors can widen it point by point; IsValid tells whether it
 * has been given real edges. Quads splits an area into four children one Level deeper.
 * RecursiveFindQuad walks these children from a start area down to the tile at a requested Level
 * that holds a coordinate. GetTilesAtSize lays a fixed-degree grid over a snapped copy, and the
 * remaining members derive corners, sizes, containment tests and text forms from the four edge
 * fields.
 */
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Cyterix;
using System.Collections.Generic;
using System.Linq;

namespace LanraVia.Geo
{
    public class LocationArea
    {
        /// <summary>
        /// True only when no edge still holds its initial extreme, so a null, new or never-joined
        /// area is invalid. Universe passes because its edges hold the opposite extremes.
        /// </summary>
        public static bool IsValid(LocationArea area)
        {
            return (area!= null && area.North != double.MinValue && area.South != double.MaxValue && area.West != double.MaxValue && area.East != double.MinValue);
        }

        //**** FACTORY ********************************************

        public double Factor { get; set; }

        /// <summary>
        /// Reset by GetParentTile and FindTilePointLevel and raised on each RecursiveFindQuad call,
        /// so it holds the number of areas visited by the last search.
        /// </summary>
        private int _count;


        /// <summary>
        /// When edges hold the double extremes, East minus West overflows to infinity, so both a
        /// new area and Universe report false here.
        /// </summary>
        public bool IsDef => Width < 1e8 && Height < 1e8;

        /// <summary>
        /// World, at 360 by 180 degrees, qualifies; an area one degree narrower or lower does not.
        /// </summary>
        public bool IsGlobal => Unit == Units.eUnits.CoordinateWgs84 && Width > 359 && Height > 179;


        /// <summary>
        /// Searches downward from World, which has Level 0, to parentlevel for the tile holding
        /// this area's center. Each level halves the tile, so level 2 tiles are 90 by 45 degrees.
        /// Returns null when the center lies outside World.
        /// </summary>
        public LocationArea GetParentTile(int parentlevel)
        {
            _count = 0;
            var top = RecursiveFindQuad(World, Center, parentlevel);

            if (top != null) top.Level = parentlevel;
            return top;
        }


        /// <summary>
        /// Works like GetParentTile, but the search starts from this area at its own Level and
        /// looks for any given coordinate.
        /// </summary>
        public LocationArea FindTilePointLevel(Coordinate coo, int needlevel)
        {
            _count = 0;
            var found = RecursiveFindQuad(this, coo, needlevel);
            if (found != null) found.Level = needlevel;
            return found;
        }


        /// <summary>
        /// Works depth first. A coordinate outside the area ends the branch with null, a matching
        /// level returns the area, and otherwise the children are tried in Quads order. Edges are
        /// inclusive, so a point on a shared border goes to the first quad in that order.
        /// </summary>
        private LocationArea RecursiveFindQuad(LocationArea area, Coordinate coo, int level)
        {
            _count++;
            if (area.IsPointIn(coo))
            {
                if (area.Level == level)
                {
                    return area;
                }

                foreach (var quad in area.Quads)
                {
                    var aa = RecursiveFindQuad(quad, coo, level);
                    if (aa != null)
                    {
                        return aa;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// The copy is snapped outward to multiples of sizedegree, then tiles are added column by
        /// column, west to east, and south to north within each column. For N 10.5, W 3.2, S 8.1, E
        /// 4.9 and size 1, the copy becomes N 11, W 3, S 8, E 5, which gives two columns of three
        /// tiles. The new tiles keep the default Level and Unit.
        /// </summary>
        public List<LocationArea> GetTilesAtSize(double sizedegree)
        {
            var exa = Clone();
            exa.ExpandTile(sizedegree, sizedegree);


            var tiles = new List<LocationArea>();

            for (var x = exa.West; x < exa.East; x += sizedegree)
            {
                for (var y = exa.South; y < exa.North; y += sizedegree)
                {
                    tiles.Add(new LocationArea(y + sizedegree, x, y, x + sizedegree));
                }
            }


            return tiles;
        }

        //*********************************************************************  


        public LocationArea Clone()
        {
            // Every field is a number, an enum or a string, so the shallow copy can be changed
            // without affecting this area.
            return (LocationArea)MemberwiseClone();
        }


        /// <summary>
        /// This property and the named areas below build a new instance on each read, so callers
        /// may change the returned area freely.
        /// </summary>
        public static LocationArea Universe
        {
            get { return new LocationArea(double.MaxValue, double.MinValue, double.MinValue, double.MaxValue) { Name = "Universe" }; }
        }


        /// <summary>
        /// Its Level stays at the default 0, which makes it the root of the GetParentTile search.
        /// </summary>
        public static LocationArea World
        {
            get { return new LocationArea(90, -180, -90, 180) { Name = "World" }; }
        }


        public static LocationArea Q1
        {
            get { return new LocationArea(90, 0, 0, 90) { Name = "Europe Hemi" }; }
        }


        public static LocationArea Calibrating
        {
            get { return new LocationArea(10, 0, 0, 10) { Name = "Calibrating" }; }
        }



        /// <summary>
        /// Remember Wgs84 north, west, south, east
        /// </summary>
        public double North = double.MinValue;
        /// <summary>
        /// North starts at the lowest value, and South and West at the highest, so the first joined
        /// point sets every edge. IsValid checks for these starting values.
        /// </summary>
        public double South = double.MaxValue;
        public double West = double.MaxValue;
        public double East = double.MinValue;
        public Units.eUnits Unit { get; set; } = Units.eUnits.CoordinateWgs84;
        public string Name { get; set; }


        public LocationArea()
        {
        }

        /// <summary>
        /// Y is read as latitude and X as longitude, with Y1 as the north edge and X1 as the east
        /// edge.
        /// </summary>
        public LocationArea(BoundingBox boundingbox)
        {
            North = boundingbox.Y1;
            South = boundingbox.Y0;
            West = boundingbox.X0;
            East = boundingbox.X1;
        }


        /// <summary>
        /// Builds a zero-size area at the point, for which IsSinglePoint is true.
        /// </summary>
        public LocationArea(Coordinate center)
        {
            North = center.Latitude;
            South = center.Latitude;
            West = center.Longitude;
            East = center.Longitude;
        }


        /// <summary>
        /// A radius above 5e6 meters, or one that is not positive, gives the whole world. Otherwise
        /// the corners are the points returned for the radius at courses -45 and 135 from the
        /// center, so the radius reaches the corners rather than the edges.
        /// </summary>
        public LocationArea(Coordinate center, double radius_meter)
        {
            if (radius_meter > 5e6 || radius_meter <= 0)
            {
                North = 90;
                South = -90;
                West = -180;
                East = 180;
            }
            else
            {
                var nw = Calculations.CalcPointDistCourse(center, radius_meter, -45);
                var se = Calculations.CalcPointDistCourse(center, radius_meter, 135);
                North = nw.Latitude;
                South = se.Latitude;
                West = nw.Longitude;
                East = se.Longitude;
            }
        }

        /// <summary>
        /// Expects at least four values in the order north, west, south, east, which is the order
        /// ToArray produces.
        /// </summary>
        public LocationArea(double[] values) : this(values[0], values[1], values[2], values[3])
        {
        }

        public LocationArea(double north, double west, double south, double east)
        {
            North = north;
            South = south;
            West = west;
            East = east;
        }


        /// <summary>
        /// Reads the semicolon form written by ToStringNWSE. Any other number of parts leaves the
        /// initial extremes in place, so IsValid returns false.
        /// </summary>
        public LocationArea(string n_w_s_e)
        {
            var ar = n_w_s_e.Split(';');
            if (ar.Length == 4)
            {
                North = Units.StringToDouble(ar[0]);
                West = Units.StringToDouble(ar[1]);
                South = Units.StringToDouble(ar[2]);
                East = Units.StringToDouble(ar[3]);
            }
        }


        public double[] ToArray => new[] { North, West, South, East };

        /// <summary>
        /// Writes five decimals per edge, separated by semicolons, in the form the string
        /// constructor reads back.
        /// </summary>
        public string ToStringNWSE => Units.FormatDouble5US(North) +
                                              ";" + Units.FormatDouble5US(West) +
                                              ";" + Units.FormatDouble5US(South) +
                                              ";" + Units.FormatDouble5US(East);


        public string ToStringInfo => string.Format(
                                                             AppResources.CoordinatesNorth + " {0}, " + 
                                                             AppResources.CoordinatesWest + " {1}, " +
                                                             AppResources.CoordinatesSouth + " {2}, " +
                                                             AppResources.CoordinatesEast + " {3}",
                                                             Units.FormatDouble2US(North),
                                                             Units.FormatDouble2US(West),
                                                             Units.FormatDouble2US(South),
                                                             Units.FormatDouble2US(East));


        /// <summary>
        /// Lists the edges in the order west, south, east, north, separated by commas.
        /// </summary>
        public string ToStringOpenLayersBounds => Units.FormatDouble5US(West) +
                                                "," + Units.FormatDouble5US(South) +
                                                "," + Units.FormatDouble5US(East) +
                                                "," + Units.FormatDouble5US(North);


        public string ToStringNWL => Units.FormatDouble5US(North) + "  " + Units.FormatDouble5US(West) + "  " + Level.ToString();

        public string ToStringNWS => Units.FormatDouble1US(North) + "_ " + Units.FormatDouble1US(West) + "_ " + Units.FormatDouble1US(Width);


        /// <summary>
        /// Pixel areas show top, left, level and width; areas in other units show north, west,
        /// level and the GL viewport size.
        /// </summary>
        public string ToStringNWSize
        {
            get
            {
                return Unit == Units.eUnits.CoordinatePixel
                        ? "top=" + North + System.Environment.NewLine + "left=" + West + System.Environment.NewLine + " lv=" + Level + " size=" + Width.ToString("0")
                        : "n=" + Units.FormatDouble5US(North) + "  w=" + Units.FormatDouble5US(West) + "  " + Level + "  " + WidthInGlViewport.ToString("0") + "  " + HeightInGlViewport.ToString("0");
            }
        }


        

        /// <summary>
        /// Unit is taken from the first coordinate, and Join skips any point whose latitude or
        /// longitude is zero.
        /// </summary>
        public LocationArea(CoordinateList coolist)
        {
            if (coolist == null || coolist.Count == 0)
                return;
            Unit = coolist[0].Unit;
            foreach (var coo in coolist)
            {
                Join(coo);
            }
        }


        /// <summary>
        /// Unlike Join, Min and Max keep points with zero coordinates. If any of these calls
        /// throws, the edges already set stay and the rest keep their initial extremes.
        /// </summary>
        public LocationArea(List<IMarkPoint> pointlist)
        {
            if (pointlist == null || pointlist.Count == 0)
                return;
            Unit = Units.eUnits.CoordinateWgs84;


            try
            {
                South = pointlist.Min(p => p.Lat);
                North = pointlist.Max(p => p.Lat);
                West = pointlist.Min(p => p.Lon);
                East = pointlist.Max(p => p.Lon);
            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// Unit and Level are taken from the first area, and Join passes over any invalid areas in
        /// the list.
        /// </summary>
        public LocationArea(List<LocationArea> locationarealist)
        {
            if (locationarealist == null || locationarealist.Count == 0)
                return;
            Unit = locationarealist[0].Unit;
            Level = locationarealist[0].Level;
            foreach (var locarea in locationarealist)
            {
                Join(locarea);
            }
        }


        /// <summary>
        /// Unit stays WGS84, and Join skips points with a zero latitude or longitude.
        /// </summary>
        public LocationArea(ListLatLon pointlist)
        {
            if (pointlist == null || pointlist.Count == 0)
                return;
            foreach (var latlon in pointlist)
            {
                Join((double)latlon.Lat, (double)latlon.Lon);
            }
        }


        /// <summary>
        /// Widens the edges so they include the point. A point whose latitude or longitude is
        /// exactly 0 leaves the area unchanged.
        /// </summary>
        public void Join(double lat, double lon)
        {
            if (lat != 0 && lon != 0)
            {
                if (lat > North)
                {
                    North = lat;
                }
                if (lat < South)
                {
                    South = lat;
                }
                if (lon > East)
                {
                    East = lon;
                }
                if (lon < West)
                {
                    West = lon;
                }
            }
        }


        public void Join(Coordinate coo)
        {
            Join(coo.Latitude, coo.Longitude);
        }


        /// <summary>
        /// A null or invalid area, as judged by IsValid, leaves this area unchanged.
        /// </summary>
        public void Join(LocationArea area)
        {
            if (IsValid(area))
            {
                if (area.North > North)
                {
                    North = area.North;
                }
                if (area.South < South)
                {
                    South = area.South;
                }
                if (area.East > East)
                {
                    East = area.East;
                }
                if (area.West < West)
                {
                    West = area.West;
                }
            }
        }



        //*************************************************************** tiles


        public void ExpandDegree(double degree)
        {
            // Moves every edge outward by degree, or inward for a negative value, without clamping
            // at the poles.
            North += degree;
            South += -degree;
            West += -degree;
            East += degree;
        }


        /// <summary>
        /// Snaps each edge outward to the next multiple of its tile size and leaves exact multiples
        /// alone. North and south are then clamped to 90 and -90, while east and west are not. The
        /// int cast truncates toward zero, so negative edges take one extra step: North -2.5 with
        /// size 1 gives -1 and then -2, and South -2.5 gives -2 and then -3.
        /// </summary>
        public void ExpandTile(double tilesize_ns, double tilesize_ew)
        {
            if (North % tilesize_ns != 0)
            {
                double i = (((int)(North / tilesize_ns) + 1) * tilesize_ns);
                North = North < 0 ? i - tilesize_ns : i;
            }

            if (South % tilesize_ns != 0)
            {
                double i = ((int)(South / tilesize_ns) * tilesize_ns);
                South = South < 0 ? i - tilesize_ns : i;
            }

            if (East % tilesize_ew != 0)
            {
                double i = (((int)(East / tilesize_ew) + 1) * tilesize_ew);
                East = East < 0 ? i - tilesize_ew : i;
            }

            if (West % tilesize_ew != 0)
            {
                double i = ((int)(West / tilesize_ew) * tilesize_ew);
                West = West < 0 ? i - tilesize_ew : i;
            }

            if (North > 90)
            {
                North = 90;
            }

            if (South < -90)
            {
                South = -90;
            }
        }


        public LocationArea Scale(double factor)
        {
            // Grows or shrinks the area about its center. Factor 2 on a 10 by 4 area gives dw 5
            // and dh 2, so the result is 20 by 8. Unit is kept, but Level and Name are not.
            var dw = (Width * factor - Width) / 2;
            var dh = (Height * factor - Height) / 2;

            return new LocationArea(North + dh, West - dw, South - dh, East + dw) { Unit = Unit };
        }


        public Coordinate Northeast => new Coordinate(North, East, Unit);

        public Coordinate Northwest => new Coordinate(North, West, Unit);

        /// <summary>
        /// Edge midpoints average the two edges that run across them.
        /// </summary>
        public Coordinate NortCenter => new Coordinate(North, (East + West) / 2d, Unit);

        public Coordinate Southeast => new Coordinate(South, East, Unit);

        public Coordinate Southwest => new Coordinate(South, West, Unit);

        public Coordinate SouthCenter => new Coordinate(South, (East + West) / 2d, Unit);

        public Coordinate WestCenter => new Coordinate((North + South) / 2d, West, Unit);

        public Coordinate EastCenter => new Coordinate((North + South) / 2d, East, Unit);


        public Coordinate Center
        {
            get
            {
                return new Coordinate((North + South) / 2d, (East + West) / 2d, Unit);
            }
            set
            {
                // Moves the area without changing its size. With N 10, S 0, W 0, E 20 the center
                // is (5, 10); setting (6, 12) shifts by 1 and 2, giving N 11, S 1, W 2, E 22.
                var cur = Center;
                var dlat = value.Latitude - cur.Latitude;
                var dlon = value.Longitude - cur.Longitude;

                North += dlat;
                South += dlat;
                West += dlon;
                East += dlon;
            }
        }


        [System.Obsolete("use Width instead")]
        public double WidthInDegree => System.Math.Abs(East - West);

        [System.Obsolete("use Width instead")]
        public double HeightInDegree => System.Math.Abs(North - South);

        /// <summary>
        /// Uses absolute values, so the result does not depend on which edge holds the larger
        /// number.
        /// </summary>
        public double Width => System.Math.Abs(East - West);

        public double Height => System.Math.Abs(North - South);

        private double SignedWidth => East - West;

        private double SignedHeight => North - South;


        /// <summary>
        /// Each quad has half the width and height, sits one Level deeper and keeps the same Unit.
        /// Quads lists them NW, SW, NE, SE, which is the order RecursiveFindQuad tries them in.
        /// </summary>
        public LocationArea QuadNorthWest => new LocationArea(North, West, South + Height / 2d, West + Width / 2d) { Level = Level + 1, Unit = Unit };

        public LocationArea QuadSouthWest => new LocationArea(South + Height / 2d, West, South, West + Width / 2d) { Level = Level + 1, Unit = Unit };

        public LocationArea QuadNorthEast => new LocationArea(North, West + Width / 2d, South + Height / 2d, East) { Level = Level + 1, Unit = Unit };

        public LocationArea QuadSouthEast => new LocationArea(South + Height / 2d, West + Width / 2d, South, East) { Level = Level + 1, Unit = Unit };

        public List<LocationArea> Quads => new List<LocationArea>() { QuadNorthWest, QuadSouthWest, QuadNorthEast, QuadSouthEast };


        /// <summary>
        /// Level 3 at North 45.5 and West -11.25 gives 03_455000000_-112500000.
        /// </summary>
        public string LevelKey => Level.ToString("00") + "_" + (North * 1e7).ToString("0") + "_" + (West * 1e7).ToString("0");


        public int Level { get; set; }

        public int WidthInGlViewport { get; set; }

        public int HeightInGlViewport { get; set; }

        public string ToStringGlSize => $"{WidthInGlViewport}x{HeightInGlViewport}";


        /// <summary>
        /// Half the diagonal, found by Pythagoras from the width and height in meters.
        /// </summary>
        public double RadiusInMeter => System.Math.Sqrt(System.Math.Pow(WidthInMeter / 2d, 2) + System.Math.Pow(HeightInMeter / 2d, 2));

        public double DiagonalInMeter
        {
            get
            {
                // For units other than WGS84 this and the two properties below return -1 instead
                // of a distance.
                if (Unit != Units.eUnits.CoordinateWgs84) return -1;
                return Calculations.CalcDistanceMeter(Northwest, Southeast);
            }
        }


        public double WidthInMeter
        {
            get
            {
                if (Unit != Units.eUnits.CoordinateWgs84) return -1;
                // Measured along the center latitude, from the west edge to the east edge.
                return Calculations.CalcDistanceMeter(new Coordinate(Center.Latitude, West), new Coordinate(Center.Latitude, East));
            }
        }


        public double HeightInMeter
        {
            get
            {
                if (Unit != Units.eUnits.CoordinateWgs84) return -1;
                return Calculations.CalcDistanceMeter(new Coordinate(North, Center.Longitude), new Coordinate(South, Center.Longitude));
            }
        }


        public bool IsSinglePoint => Width == 0 && Height == 0;


        /// <summary>
        /// A null coordinate, or one whose IsOk is false, is never inside.
        /// </summary>
        public bool IsPointIn(Coordinate coo, double delta = 0)
        {
            if (coo == null)
            {
                return false;
            }

            return coo.IsOk && IsPointIn(coo.Latitude, coo.Longitude, delta);
        }


        /// <summary>
        /// Edges count as inside, and delta widens every side by the same amount in the area's
        /// units.
        /// </summary>
        public bool IsPointIn(double Latitude, double Longitude, double delta = 0)
        {
            return Longitude >= West - delta && Longitude <= East + delta && Latitude >= South - delta && Latitude <= North + delta;
        }



        /// <summary>
        /// Areas that only touch along an edge count as intersecting; a null area gives false.
        /// </summary>
        public bool IsIntersecting(LocationArea otherarea)
        {
            if (otherarea == null)
            {
                return false;
            }
            if (otherarea.South > North)
            {
                return false;
            }
            if (otherarea.North < South)
            {
                return false;
            }
            if (otherarea.West > East)
            {
                return false;
            }
            if (otherarea.East < West)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// True when this area lies inside otherarea, with equal edges allowed; a null area gives
        /// false.
        /// </summary>
        public bool IsFullyIn(LocationArea otherarea)
        {
            if (otherarea == null)
            {
                return false;
            }
            if (South < otherarea.South)
            {
                return false;
            }
            if (North > otherarea.North)
            {
                return false;
            }
            if (West < otherarea.West)
            {
                return false;
            }
            if (East > otherarea.East)
            {
                return false;
            }

            return true;
        }

    }
}
