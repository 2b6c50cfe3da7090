/*
 * Imports a KML stream into a list of marks. First it renames every element in a KML 2.0, 2.1 or
 * 2.2 namespace into the 2.1 namespace, so that one set of serializer classes can read all three,
 * and deserialises the result as a KmlType. ReadFeature then walks Documents and Folders
 * recursively, and ReadGeometry turns each placemark point into a waypoint and each line, ring or
 * polygon outline into a track. Any failure becomes Error: Marks stays null if it happens before
 * deserialisation finishes, and otherwise holds the marks read so far.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Xml.Kml.v2_1;
using LanraVia.Xml.Sources;

namespace LanraVia.Xml
{
    public class KmlManager
    {
        #region Import

        // KML 2.0, 2.1 and 2.2 name Document, Folder, Placemark, Point, LineString and Polygon alike:
        // all three are read with the 2.1 classes.
        private static readonly string[] _kmlNamespaces = { "http://earth.google.com/kml/2.0", "http://earth.google.com/kml/2.1", "http://www.opengis.net/kml/2.2" };
        private static readonly XNamespace _kml2_1 = "http://earth.google.com/kml/2.1";

        private List<IMarkEx> _marks;
        private string _error;

        public List<IMarkEx> Marks
        {
            get { return _marks; }
        }

        public string Error
        {
            get { return _error; }
        }

        // Read KML from File
        public KmlManager(Stream filestream)
        {
            // With a null stream nothing is read, and both Marks and Error stay null.
            if (filestream != null)
            {
                XmlStreamSource loSource = new XmlStreamSource(filestream);
                this.ReadKml(loSource);
                // ReadKml catches its own exceptions, so the caller's stream is disposed here even
                // when reading fails, although XmlStreamSource itself leaves the stream open.
                filestream.Dispose();
            }
        }

        private void ReadKml(IXmlSource source)
        {
            try
            {
                XDocument xdoc = XDocument.Load(source.GetReader());
                foreach (XElement el in xdoc.Descendants())
                {
                    // The old default xmlns declarations are removed before renaming; a leftover
                    // 2.2 declaration would clash with the renamed 2.1 element name when ToString
                    // writes the tree out.
                    el.Attributes().Where(a => a.IsNamespaceDeclaration && _kmlNamespaces.Contains(a.Value)).Remove();
                    // Only elements in the three KML namespaces are renamed. Elements of any other
                    // namespace keep their names, and the 2.1 classes do not map them.
                    if (_kmlNamespaces.Contains(el.Name.NamespaceName))
                        el.Name = _kml2_1 + el.Name.LocalName;
                }
                // The tree is turned back into text so that XmlSerializer reads the renamed
                // elements rather than the original stream.
                KmlType kml = (KmlType)new XmlSerializer(typeof(KmlType)).Deserialize(new StringReader(xdoc.ToString()));
                // The list exists only after deserialisation has succeeded, which is why Marks is
                // null after an early failure.
                _marks = new List<IMarkEx>();
                this.ReadFeature(kml.Item);
                source.Close();
            }
            catch (Exception ex)
            {
                _error = HelperX.CreateExeptionMessage(ex, true, null);
            }
        }

        private void ReadFeature(FeatureType feature)
        {
            // Document and Folder both keep their children in Items1, so whichever cast succeeds
            // supplies them. An empty container gives null and then fails the Placemark test, so
            // nothing is added; NetworkLink and ScreenOverlay are ignored.
            FeatureType[] features = (feature as DocumentType)?.Items1 ?? (feature as FolderType)?.Items1;
            if (features != null)
            {
                foreach (FeatureType f in features)
                    this.ReadFeature(f);
            }
            else if (feature is PlacemarkType pm)
            {
                this.ReadGeometry(pm, pm.Item1);
            }
        }

        private void ReadGeometry(PlacemarkType pm, GeometryType geometry)
        {
            switch (geometry)
            {
                case PointType pt:
                    // Only the first coordinate tuple counts, and a missing or empty coordinates
                    // string adds no waypoint. For example, "8.5,47.3" gives Lon 8.5, Lat 47.3 and
                    // Alt 0.
                    foreach (double[] c in ReadCoordinates(pt.coordinates).Take(1))
                    {
                        Waypoint dbwp = new Waypoint
                        {
                            Lat = c[1],
                            Lon = c[0],
                            Alt = c[2],
                            Info = pm.description ?? ""
                        };
                        // A placemark without a name leaves whatever Name the new Waypoint already
                        // holds.
                        dbwp.Name = pm.name ?? dbwp.Name;
                        _marks.Add(new WaypointEx(dbwp));
                    }
                    break;

                case LineStringType ls:
                    this.AddTrack(pm, ls.coordinates);
                    break;

                case LinearRingType lr:
                    this.AddTrack(pm, lr.coordinates);
                    break;

                // Polygon: its outer boundary as a closed track
                case PolygonType pg:
                    // A missing boundary or ring gives null coordinates, which AddTrack drops
                    // without a track; inner boundaries are not read.
                    this.AddTrack(pm, pg.outerBoundaryIs?.LinearRing?.coordinates);
                    break;

                case MultiGeometryType mg:
                    // A null Items list yields nothing. Each child, including nested
                    // MultiGeometry, becomes its own mark with the placemark's name and
                    // description.
                    foreach (GeometryType g in mg.Items ?? new GeometryType[0])
                        this.ReadGeometry(pm, g);
                    break;
            }
        }

        private void AddTrack(PlacemarkType pm, string coordinates)
        {
            List<double[]> points = ReadCoordinates(coordinates);
            // A placemark whose coordinates give no valid tuple adds no track at all.
            if (points.Count == 0)
                return;

            Track dbtr = new Track
            {
                Info = pm.description ?? ""
            };
            var dbex = new TrackEx(dbtr, null);
            dbtr.Name = pm.name ?? dbtr.Name;

            bool firstpoint = true;
            foreach (double[] c in points)
            {
                dbex.Track.AddPoint(new Trackpoint
                {
                    Info = "",
                    Lat = c[1],
                    Lon = c[0],
                    Alt = c[2],
                    Fp = firstpoint
                });
                // After this, Fp is true only on the track's first point.
                firstpoint = false;
            }
            // Statistics are computed once, after every point has been added.
            PointsStatistic.UpdateTrackStatistic(dbtr, dbex.Track);
            _marks.Add(dbex);
        }

        // "lon,lat[,alt] lon,lat[,alt] ..." -> {lon, lat, alt}
        private static List<double[]> ReadCoordinates(string coordinates)
        {
            var result = new List<double[]>();
            if (string.IsNullOrEmpty(coordinates))
                return result;

            // Coordinate tuples may be separated by spaces, tabs or line breaks, and
            // RemoveEmptyEntries discards runs of them. For example, "8.5,47.3,420\n 9.1,46.9"
            // gives {8.5,47.3,420} and {9.1,46.9,0}.
            foreach (string tuple in coordinates.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] v = tuple.Split(',');
                // A tuple with fewer than two values is skipped. A part that is not a number
                // throws FormatException instead, which ReadKml turns into Error and which ends
                // the import.
                if (v.Length < 2)
                    continue;
                result.Add(new[]
                {
                    double.Parse(v[0], CultureInfo.InvariantCulture),
                    double.Parse(v[1], CultureInfo.InvariantCulture),
                    v.Length > 2 ? double.Parse(v[2], CultureInfo.InvariantCulture) : 0.0
                });
            }
            // Points keep the order in which they appear in the text, and ReadGeometry relies on
            // that when it takes the first point.
            return result;
        }

        #endregion
    }
}
