/*
 * Converts between the app's marks (waypoints, routes and tracks) and GPX documents in both
 * directions. For export, an instance made with the parameterless constructor runs one of the
 * Export overloads. That overload maps each mark through the ToGpx overloads into a gpxType object
 * graph, and a GpxDocument then saves the graph to the caller's stream. The fields _viewmodel and
 * _modifySymbolName carry per-call state that those private helpers read, so an Export overload
 * must set them before any conversion. For import, the stream or string constructor parses the
 * document at once, branches on GPX 1.0 or 1.1, fills Marks with WaypointEx, RouteEx and TrackEx
 * objects, and copies known extension elements through CheckExtensions. Read errors are not thrown
 * but stored as a message in Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using System.Xml.Serialization;
using System.IO;

using LanraVia.Db;
using LanraVia.Xml.Sources;
using LanraVia.Xml.Gpx.v1_0;
using LanraVia.Xml.Gpx.v1_1;
using LanraVia.Helper;
using LanraVia.Geo;
using LanraVia.Xml.Gpx;
using LanraVia.Xml.Garmin.Extensions.Trip;

namespace LanraVia.Xml
{
    /// <summary>
    /// An instance is used either for export or for import. Each Export call resets count and
    /// overwrites the export fields, while the import members are filled only by the reading
    /// constructors.
    /// </summary>
    public class GpxManager
    {
        #region Methods and Properties
        #region Export

        /// <summary>
        /// The view model that the current conversion reads route waypoints and track segments
        /// from. The first Export overload sets it per mark, the second once per call, and the
        /// reading code passes it on to RouteEx and TrackEx.
        /// </summary>
        private ViewModel _viewmodel;
        /// <summary>
        /// Number of GPX elements written by the last Export call; it stays 0 when nothing was
        /// saved.
        /// </summary>
        private int count;
        /// <summary>
        /// Translator applied to each waypoint symbol on export; when it is null, sym stays null
        /// and no symbol is written.
        /// </summary>
        private Func<string, string> _modifySymbolName;

        public GpxManager()
        {
        }

        /// <summary>
        /// Writes the given marks as a GPX 1.1 document to resultstream and returns the number of
        /// wpt, trk and rte elements written, counting route navigation tracks as tracks. The
        /// stream is closed through the source wrapper but not disposed here.
        /// </summary>
        public int Export(Stream resultstream, List<IMarkEx> marks, string creator, bool includeroutetracks, Func<string, string> modifysymbolname = null)
        {
            // Reset first, so a null stream or a failed save returns 0 and not the count from an
            // earlier call.
            count = 0;
            _modifySymbolName = modifysymbolname;	// action to translate symbol names

            // With a null stream nothing is built or written, and the method returns 0.
            if (resultstream != null)
            {
                try
                {
                    gpxType loGpx = new gpxType();
                    loGpx.creator = creator;

                    List<wptType> waypoints = new List<wptType>();
                    List<trkType> tracks = new List<trkType>();
                    List<rteType> routes = new List<rteType>();

                    foreach (IMarkEx mk2 in marks)
                    {
                        // Each mark brings its own view model, and the following ToGpx calls read
                        // it through the field.
                        _viewmodel = mk2.Viewmodel;
                        IMark mk = mk2.Mark;
                        // Marks that are none of Waypoint, Track or Route are skipped. A Track
                        // mark is converted from its TrackEx wrapper and a Route from its RouteEx
                        // waypoints, so neither consults the view model.
                        if (mk is Waypoint wp) // Waypoint
                            waypoints.Add(this.ToGpx(wp));

                        else if (mk is Track) // Track
                            tracks.Add(this.ToGpx(mk2 as TrackEx));
                        
                        else if (mk is Route rt)
                        {
                            // Route
                            routes.Add(this.ToGpx(rt, (mk2 as RouteEx).RWPs));
                            // The route's navigation track goes into the same tracks list, so it
                            // is counted and written as an ordinary trk.
                            if (includeroutetracks)
                                AddGpxRouteTrack(rt, tracks);                        
                        }                            
                    }

                    // Empty lists leave the property null rather than an empty array.
                    if (waypoints.Count > 0)
                        loGpx.wpt = waypoints.ToArray();
                    if (tracks.Count > 0)
                        loGpx.trk = tracks.ToArray();
                    if (routes.Count > 0)
                        loGpx.rte = routes.ToArray();

                    XmlStreamSource loSource = new XmlStreamSource(resultstream);
                    if (loSource != null)
                    {
                        // The document writes to the wrapped stream. Save must come before Close
                        // on both objects, or the data never reaches the stream.
                        GpxDocument loDoc = new GpxDocument(loSource);
                        if (loDoc != null)
                        {
                            loDoc.Gpx = loGpx;
                            loDoc.Save();
                            loDoc.Close();
                            // Set only after a successful save. For example, 2 waypoints plus 1
                            // route whose navigation track was added give 2 + 1 + 1 = 4.
                            this.count = waypoints.Count + tracks.Count + routes.Count;
                        }
                        loSource.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return count;
        }

        /// <summary>
        /// Older entry point that takes plain marks and one view model for all of them. It always
        /// adds route navigation tracks, disposes resultstream when done and reports the count
        /// through the optional callback.
        /// </summary>
        public int Export(Stream resultstream, List<IMark> marks, ViewModel _viewmodel, Action<int> reportcount)
        {
            count = 0;
            if (resultstream != null)
            {
                try
                {
                    // The conversion helpers read the view model from the field, so it must be set
                    // before the loop.
                    this._viewmodel = _viewmodel;
                    gpxType loGpx = new gpxType();
                    // The creator attribute is fixed here rather than passed in as in the other
                    // overload.
                    loGpx.creator = "DrasaZa Mobile, www.trailmaps.example";

                    List<wptType> waypoints = new List<wptType>();
                    List<trkType> tracks = new List<trkType>();
                    List<rteType> routes = new List<rteType>();

                    foreach (IMark mk in marks)
                    {
                        // Exact type comparison, so an object of a class derived from Waypoint,
                        // Route or Track matches none of the branches and is skipped.
                        Type lo_type = mk.GetType();
                        // Waypoints
                        if (lo_type == typeof(Waypoint))
                            waypoints.Add(this.ToGpx((Waypoint)mk));
                        // Route
                        if (lo_type == typeof(Route))
                        {
                            Route lo_dbroute = (Route)mk;
                            routes.Add(this.ToGpx(lo_dbroute));
                            // Unlike the other overload, navigation tracks are always included.
                            this.AddGpxRouteTrack((Route)mk, tracks);
                        }
                        // Track
                        if (lo_type == typeof(Track))
                            tracks.Add(this.ToGpx((Track)mk));
                    }

                    if (waypoints.Count > 0)
                        loGpx.wpt = waypoints.ToArray();
                    if (tracks.Count > 0)
                        loGpx.trk = tracks.ToArray();
                    if (routes.Count > 0)
                        loGpx.rte = routes.ToArray();

                    XmlStreamSource loSource = new XmlStreamSource(resultstream);
                    if (loSource != null)
                    {
                        GpxDocument loDoc = new GpxDocument(loSource);
                        if (loDoc != null)
                        {
                            loDoc.Gpx = loGpx;
                            loDoc.Save();
                            loDoc.Close();
                            count = waypoints.Count + tracks.Count + routes.Count;
                        }
                        loSource.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // The caller's stream is disposed here after a successful save, so it cannot be
                // read back afterwards.
                resultstream.Dispose();
            }
            // The callback receives the same value that is returned, including 0 for a null
            // stream.
            if (reportcount != null)
                reportcount(count);
            return count;
        }

        /// <summary>
        /// Appends a single-segment trk, named like the route, holding the route's navigation track
        /// points. Nothing is added when the route has no navigation track.
        /// </summary>
        private void AddGpxRouteTrack(Route rt, List<trkType> g_trs)
        {
            #region Add NaviTrack if available

            if (rt.Navitrack == null) return;
            // Any exception while building is swallowed. Because the Add comes last, a failure
            // leaves g_trs unchanged rather than holding a half-built track.
            try
            {
                trkType g_tr = new trkType
                {
                    name = rt.Name,
                    trkseg = new trksegType[1],
                };

                // Wraps the stored navigation track as an indexable list of trackpoints; the array
                // below is sized from its Count.
                Segment seg = new Segment(rt.Navitrack);

                g_tr.trkseg[0] = new trksegType();
                g_tr.trkseg[0].trkpt = new wptType[seg.Count];

                for (int i = 0; i < seg.Count; i++)
                {
                    g_tr.trkseg[0].trkpt[i] = this.ToGpx(seg[i]);
                }
                // Route - NaviTrack 
                g_trs.Add(g_tr);
            }
            catch (Exception) { }
            #endregion Add NaviTrack if available
        }

        // Route
        private rteType ToGpx(Route rt, List<RouteWaypoint> routewps = null)
        {
            // Builds an rte with one rtept per route waypoint, in list order.
            var rte = new rteType
            {
                name = rt.Name,
                cmt = rt.Info
            };

            // Waypoints passed in by the caller take precedence; otherwise they are loaded through
            // the view model, so _viewmodel must be set in that case.
            var l_wps = routewps == null ? this._viewmodel.GetRouteWaypoints(rt) : routewps;

            var waypoints = new List<wptType>();

            foreach (var wp in l_wps)
            {
                waypoints.Add(this.ToGpx(wp));
            }

            // A route with no waypoints yields an empty rtept array, not null.
            rte.rtept = waypoints.ToArray();
            return rte;
        }

        // Track
        private trkType ToGpx(Track tr)
        {
            // Builds a trk with one trkseg per segment returned by the view model. For example,
            // segments of 4 and 2 points give trkseg[0] with 4 trkpt and trkseg[1] with 2.
            var trk = new trkType
            {
                name = tr.Name,
                cmt = tr.Info
            };

            var trackpoints = _viewmodel.GetSegments(tr);

            trk.trkseg = new trksegType[trackpoints.Count];

            for (int i = 0; i < trackpoints.Count; i++)
            {
                Segment seg = trackpoints[i];
                trk.trkseg[i] = new trksegType();
                trk.trkseg[i].trkpt = new wptType[seg.Count];
                for (int j = 0; j < seg.Count; j++)
                {
                    trk.trkseg[i].trkpt[j] = this.ToGpx(seg[j]);
                }
            }
            return trk;
        }

        // Track
        private trkType ToGpx(TrackEx trex)
        {
            // Same mapping as the overload above, but the segments come from the TrackEx wrapper
            // instead of the view model.
            var mytr = trex.Mark as Track;
            var trk = new trkType
            {
                name = mytr.Name,
                cmt = mytr.Info
            };

            var segments = trex.Track;

            trk.trkseg = new trksegType[segments.Count];
            for (int i = 0; i < segments.Count; i++)
            {
                Segment seg = segments[i];

                trk.trkseg[i] = new trksegType();
                trk.trkseg[i].trkpt = new wptType[seg.Count];

                for (int j = 0; j < seg.Count; j++)
                {
                    trk.trkseg[i].trkpt[j] = this.ToGpx(seg[j]);
                }
            }
            return trk;
        }

        // Trackpoint
        private wptType ToGpx(Trackpoint trp)
        {
            // Trackpoints carry only comment, position, elevation and time; no name or symbol is
            // written. A NaN or infinite coordinate makes the decimal cast throw
            // OverflowException.
            var trkpt = new wptType
            {
                cmt = trp.Info,
                lat = (decimal)trp.Lat,
                lon = (decimal)trp.Lon
            };

            // An altitude of exactly 0.0 counts as unknown, so a point at sea level is written
            // without ele.
            trkpt.eleSpecified = trp.Alt != 0.0;
            if (trkpt.eleSpecified) trkpt.ele = (decimal)trp.Alt;

            // Only times in years after 2000 are written. The default DateTime (year 1) and any
            // time in 2000 or earlier are left out.
            trkpt.timeSpecified = trp.Datetime.Year > 2000;
            // SpecifyKind relabels the value as UTC without converting it, so the stored clock
            // time is written unchanged with a Z suffix.
            if (trkpt.timeSpecified) trkpt.time = DateTime.SpecifyKind(trp.Datetime, DateTimeKind.Utc);

            return trkpt;
        }

        // Waypoint
        private wptType ToGpx(Waypoint wp)
        {
            // Same mapping as for trackpoints plus name and a symbol passed through the optional
            // translator.
            var gpxwp = new wptType
            {
                name = wp.Name,
                cmt = wp.Info,
                lat = (decimal)wp.Lat,
                lon = (decimal)wp.Lon,
                sym = this._modifySymbolName?.Invoke(wp.Symbol)
        };

            gpxwp.eleSpecified = wp.Alt != 0.0;
            if (gpxwp.eleSpecified) gpxwp.ele = (decimal)wp.Alt;

            gpxwp.timeSpecified = wp.Datetime.Year > 2000;
            if (gpxwp.timeSpecified) gpxwp.time = DateTime.SpecifyKind(wp.Datetime, DateTimeKind.Utc);

            return gpxwp;
        }

        // RouteWaypoint
        private wptType ToGpx(RouteWaypoint wp)
        {
            // Route points get the same mapping as waypoints, plus an extension element when the
            // point is only used to shape the route.
            var gpxwp = new wptType
            {
                name = wp.Name,
                cmt = wp.Info,
                lat = (decimal)wp.Lat,
                lon = (decimal)wp.Lon,
                sym = this._modifySymbolName?.Invoke(wp.Symbol)
        };
            // An intermediate point is written as an empty ShapingPoint element in the trip
            // extensions namespace; import maps that element back through CheckExtensions.
            if (wp.IsIntermediatePoint)
            {
                // <trp:ShapingPoint />
                var trip = new ShapingPointExtension_t();
                this.AddExtension(gpxwp, trip, "trp", "http://www.garmin.com/xmlschemas/TripExtensions/v1");
            }
            gpxwp.eleSpecified = wp.Alt != 0.0;
            if (gpxwp.eleSpecified) gpxwp.ele = (decimal)wp.Alt;

            gpxwp.timeSpecified = wp.Datetime.Year > 2000;
            if (gpxwp.timeSpecified) gpxwp.time = DateTime.SpecifyKind(wp.Datetime, DateTimeKind.Utc);

            return gpxwp;
        }

        /// <summary>
        /// A GPX time as stored: one with an offset (read as local) in UTC; one with Z or none as it is.
        /// </summary>
        static DateTime AsUtc(DateTime time) => time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;

        /// <summary>
        /// Ensures the point has an extensions container before appending. The empty Any array lets
        /// the overload below convert it to a list without a null check.
        /// </summary>
        private void AddExtension<T>(wptType wp, T data, string ns_prefix, string ns_address)
        {
            if (wp.extensions == null)
                wp.extensions = new extensionsType
                {
                    Any = new XElement[0]
                };
            this.AddExtension(wp.extensions, data, ns_prefix, ns_address);
        }

        private void AddExtension<T>(extensionsType extensions, T data, string ns_prefix, string ns_address)
        {
            // The Any array is rebuilt on each call: copied to a list, extended by one element and
            // written back.
            List<XElement> ls_elms = extensions.Any.ToList();
            XmlSerializerNamespaces nss = new XmlSerializerNamespaces();
            nss.Add(ns_prefix, ns_address);

            // The data object is serialised to an XML string with the given prefix bound to the
            // namespace, then parsed back into an XElement so it can sit in Any.
            XElement el = XElement.Parse(HelperX.SerialiseXmlString(data, nss));
            ls_elms.Add(el);
            extensions.Any = ls_elms.ToArray();
        }

        #endregion

        #region Import

        /// <summary>
        /// Marks read by a reading constructor; it stays null if the constructor received a null
        /// stream or an empty string.
        /// </summary>
        private List<IMarkEx> _marks;
        /// <summary>
        /// Message of the last read failure, or null when reading raised no exception.
        /// </summary>
        private string _error;

        public List<IMarkEx> Marks
        {
            get { return _marks; }
        }

        public string Error
        {
            get { return _error; }
        }

        // Read GPX from File
        public GpxManager(Stream filestream)
        {
            // A null stream leaves Marks and Error null. Otherwise the stream is read at once and
            // then disposed, even when reading failed and only Error is set.
            if (filestream != null)
            {
                XmlStreamSource loSource = new XmlStreamSource(filestream);
                this.ReadGpx(loSource);
                filestream.Dispose();
            }
        }

        // Read GPX from string
        public GpxManager(string gpx_string)
        {
            // A null or empty string leaves Marks and Error null.
            if (!string.IsNullOrEmpty(gpx_string))
            {
                XmlStringSource loSource = new XmlStringSource(gpx_string);
                this.ReadGpx(loSource);
            }
        }

        /// <summary>
        /// Opens the source as a GPX document and hands the deserialised root to the reader for its
        /// version. Any exception is turned into the Error message instead of reaching the caller.
        /// </summary>
        private void ReadGpx(IXmlSource source)
        {
            try
            {
                if (source != null)
                {
                    GpxDocument loDoc = new GpxDocument(source);
                    if (loDoc != null)
                    {
                        // Created before the version check, so a document of an unrecognised
                        // version yields an empty list rather than null.
                        _marks = new List<IMarkEx>();
                        object loGPX = loDoc.Gpx;
                        switch (loDoc.Version)
                        {
                            // Version 1.0
                            case GpxVersion.Gpxv1_0:
                                ReadGpxv1_0(loGPX as gpx);
                                break;

                            // Version 1.1
                            case GpxVersion.Gpxv1_1:
                                ReadGpxv1_1(loGPX as gpxType);
                                break;
                        }
                        loDoc.Close();
                    }
                    source.Close();
                }
            }
            catch (Exception ex)
            {
                // Marks added before the failure stay in the list, so Marks can be partly filled
                // while Error is set.
                _error = HelperX.CreateExeptionMessage(ex, true, null);
            }
        }

        /// <summary>
        /// Reads the GPX 1.0 object model into marks, in the order waypoints, then routes, then
        /// tracks. A failure stops reading at that point and keeps the marks already added.
        /// </summary>
        private void ReadGpxv1_0(gpx gpx)
        {
            try
            {
                #region  Waypoints

                if (gpx.wpt != null)
                {
                    foreach (gpxWpt wp in gpx.wpt)
                    {
                        Waypoint dbwp = new Waypoint
                        {
                            Lat = (double)wp.lat,
                            Lon = (double)wp.lon,
                            Name = wp.name,
                            Symbol = wp.sym
                        };
                        // The optional text fields are joined with newlines through
                        // HelperX.AddToString into one Info string. The symbol also ends up in
                        // Info besides Symbol.
                        string ls_info = "";
                        HelperX.AddToString(ref ls_info, "\n", wp.cmt);
                        HelperX.AddToString(ref ls_info, "\n", wp.desc);
                        HelperX.AddToString(ref ls_info, "\n", wp.src);
                        HelperX.AddToString(ref ls_info, "\n", wp.sym);
                        HelperX.AddToString(ref ls_info, "\n", wp.type);
                        HelperX.AddToString(ref ls_info, "\n", wp.urlname);
                        HelperX.AddToString(ref ls_info, "\n", wp.url);
                        dbwp.Info = ls_info;

                        // Elevation and time are copied only when the file marks them as present;
                        // otherwise the defaults of the new object remain.
                        if (wp.eleSpecified) dbwp.Alt = (double)wp.ele;
                        // AsUtc converts a time read as local to UTC and keeps other kinds as they
                        // are.
                        if (wp.timeSpecified) dbwp.Datetime = AsUtc(wp.time);

                        dbwp.Name = wp.name ?? dbwp.Name;
                        dbwp.Symbol = wp.sym ?? dbwp.Symbol;

                        _marks.Add(new WaypointEx(dbwp));
                    }
                }

                #endregion

                #region Routes

                // Each rte becomes a RouteEx whose Name, Info and points come from the file.
                if (gpx.rte != null)
                {
                    foreach (gpxRte rt in gpx.rte)
                    {
                        Route dbrt = new Route
                        {
                            Info = ""
                        };
                        // The wrapper is created before the fields are filled, and the points are
                        // added through it.
                        RouteEx dbex = new RouteEx(dbrt, _viewmodel);

                        // Name, Info, DateTime
                        dbrt.Name = rt.name ?? dbrt.Name;

                        // Each present field is appended, with a newline only after text is
                        // already there. For example, cmt "A", desc absent and src "B" give
                        // "A\nB".
                        if (rt.cmt != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.cmt;
                        if (rt.desc != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.desc;
                        if (rt.src != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.src;
                        if (rt.number != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.number;
                        if (rt.urlname != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.urlname;
                        if (rt.url != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.url;

                        if (rt.rtept != null)
                        foreach (var wp in rt.rtept)
                        {
                            RouteWaypoint dbwp = new RouteWaypoint
                            {
                                Lat = (double)wp.lat,
                                Lon = (double)wp.lon,
                                Name = wp.name,
                                Symbol = wp.sym
                            };
                            string ls_info = "";
                            HelperX.AddToString(ref ls_info, "\n", wp.cmt);
                            HelperX.AddToString(ref ls_info, "\n", wp.desc);
                            HelperX.AddToString(ref ls_info, "\n", wp.src);
                            HelperX.AddToString(ref ls_info, "\n", wp.sym);
                            HelperX.AddToString(ref ls_info, "\n", wp.type);
                            HelperX.AddToString(ref ls_info, "\n", wp.urlname);
                            HelperX.AddToString(ref ls_info, "\n", wp.url);
                            dbwp.Info = ls_info;

                            if (wp.timeSpecified) dbwp.Datetime = AsUtc(wp.time);
                            if (wp.eleSpecified) dbwp.Alt = (double)wp.ele;

                            // Points are added in file order; the profile calculation below runs
                            // once after all of them are in.
                            dbex.AddRouteWp(dbwp, false);
                        }
                        // Called after the loop so the profile is computed over the complete list
                        // of route points.
                        dbex.ApplyAndCalcOffroadProfile();
                        _marks.Add(dbex);
                    }
                }

                #endregion

                #region Tracks

                // Each trk becomes a TrackEx with its points appended to one list.
                if (gpx.trk != null)
                {
                    foreach (gpxTrk tr in gpx.trk)
                    {
                        Track dbtr = new Track
                        {
                            Info = ""
                        };
                        var dbtrex = new TrackEx(dbtr, _viewmodel);
                        dbtr.Name = tr.name ?? dbtr.Name;

                        if (tr.cmt != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.cmt;
                        if (tr.desc != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.desc;
                        if (tr.src != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.src;
                        if (tr.number != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.number;
                        if (tr.urlname != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.urlname;
                        if (tr.url != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.url;

                        // Get Trackpoints
                        if (tr.trkseg != null)
                        {
                            // Each entry of trkseg is read directly as a point with lat, lon, ele
                            // and time.
                            foreach (gpxTrkTrksegTrkpt trp in tr.trkseg)
                            {
                                Trackpoint dbtrp = new Trackpoint
                                {
                                    Info = "",
                                    Lat = (double)trp.lat,
                                    Lon = (double)trp.lon
                                };

                                if (trp.eleSpecified) dbtrp.Alt = (double)trp.ele;
                                if (trp.timeSpecified) dbtrp.Datetime = AsUtc(trp.time);
                                dbtrex.Track.AddPoint(dbtrp);
                            }
                            // A track is added only when trkseg is present, so a trk without it
                            // produces no mark.
                            _marks.Add(dbtrex);
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                _error = HelperX.CreateExeptionMessage(ex, true, null);
            }
        }

        /// <summary>
        /// Reads the GPX 1.1 object model the same way as the 1.0 reader, and also evaluates the
        /// extension elements of route points, tracks and trackpoints. A failure stops reading and
        /// keeps the marks already added.
        /// </summary>
        private void ReadGpxv1_1(gpxType gpx)
        {
            try
            {
                #region  Waypoints

                if (gpx.wpt != null)
                {
                    foreach (wptType wp in gpx.wpt)
                    {
                        Waypoint dbwp = new Waypoint
                        {
                            Lat = (double)wp.lat,
                            Lon = (double)wp.lon,
                            Name = wp.name,
                            Symbol = wp.sym
                        };
                        // GPX 1.1 points have no url or urlname fields, so Info is built from five
                        // fields here instead of seven.
                        string ls_info = "";
                        HelperX.AddToString(ref ls_info, "\n", wp.cmt);
                        HelperX.AddToString(ref ls_info, "\n", wp.desc);
                        HelperX.AddToString(ref ls_info, "\n", wp.src);
                        HelperX.AddToString(ref ls_info, "\n", wp.sym);
                        HelperX.AddToString(ref ls_info, "\n", wp.type);
                        dbwp.Info = ls_info;

                        if (wp.timeSpecified) dbwp.Datetime = AsUtc(wp.time);
                        if (wp.eleSpecified) dbwp.Alt = (double)wp.ele;

                        _marks.Add(new WaypointEx(dbwp));
                    }
                }

                #endregion

                #region Routes

                if (gpx.rte != null)
                {
                    foreach (rteType rt in gpx.rte)
                    {
                        Route dbrt = new Route
                        {
                            Info = ""
                        };
                        RouteEx dbex = new RouteEx(dbrt, _viewmodel);

                        // Name, Info, DateTime
                        dbrt.Name = rt.name ?? dbrt.Name;

                        if (rt.cmt != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.cmt;
                        if (rt.desc != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.desc;
                        if (rt.src != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.src;
                        if (rt.number != null) dbrt.Info += (dbrt.Info == "" ? "" : "\n") + rt.number;

                        if (rt.rtept != null)
                        foreach (var wp in rt.rtept)
                        {
                            RouteWaypoint dbwp = new RouteWaypoint
                            {
                                Lat = (double)wp.lat,
                                Lon = (double)wp.lon,
                                Name = wp.name,
                                Symbol = wp.sym
                            };
                            string ls_info = "";
                            HelperX.AddToString(ref ls_info, "\n", wp.cmt);
                            HelperX.AddToString(ref ls_info, "\n", wp.desc);
                            HelperX.AddToString(ref ls_info, "\n", wp.src);
                            HelperX.AddToString(ref ls_info, "\n", wp.sym);
                            HelperX.AddToString(ref ls_info, "\n", wp.type);
                            dbwp.Info = ls_info;                         

                            if (wp.timeSpecified) dbwp.Datetime = AsUtc(wp.time);
                            if (wp.eleSpecified) dbwp.Alt = (double)wp.ele;

                            // Runs after position, time and elevation are set; a ShapingPoint
                            // element marks the point as intermediate before it is added to the
                            // route.
                            this.CheckExtensions(wp.extensions, dbwp);

                            dbex.AddRouteWp(dbwp, false);
                        }
                        // Profile computed once, after all route points are in.
                        dbex.ApplyAndCalcOffroadProfile();
                        _marks.Add(dbex);
                    }
                }

                #endregion

                #region Tracks

                // Unlike the 1.0 reader, every trk yields a mark, even one without segments.
                if (gpx.trk != null)
                {
                    foreach (var tr in gpx.trk)
                    {
                        Track dbtr = new Track
                        {
                            Info = ""
                        };
                        var dbex = new TrackEx(dbtr, _viewmodel);

                        // Track statistics stored in the file are applied first; the recalculation
                        // below runs after all points are added.
                        this.CheckExtensions(tr.extensions, dbtr);

                        // Name, Info, DateTime
                        dbtr.Name = tr.name ?? dbtr.Name;
                        if (tr.cmt != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.cmt;
                        if (tr.desc != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.desc;
                        if (tr.src != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.src;
                        if (tr.number != null) dbtr.Info += (dbtr.Info == "" ? "" : "\n") + tr.number;

                        // Get Trackpoints
                        foreach (var trkseg in tr.trkseg ?? new trksegType[0])
                        {
                            // Reset per segment, so the first point of each segment gets Fp set.
                            // Segment breaks thus survive in the flat point list: segments of 3
                            // and 2 points give Fp true, false, false, true, false.
                            bool firstpoint = true;
                            foreach (var trp in trkseg.trkpt ?? new wptType[0])
                            {
                                Trackpoint dbtrp = new Trackpoint
                                {
                                    Info = "",
                                    Lat = (double)trp.lat,
                                    Lon = (double)trp.lon,
                                    Fp = firstpoint
                                };

                                if (trp.eleSpecified) dbtrp.Alt = (double)trp.ele;
                                if (trp.timeSpecified) dbtrp.Datetime = AsUtc(trp.time);

                                firstpoint = false;
                                // Sensor values such as temperature, cadence and heart rate are
                                // copied onto the point before it is added to the track.
                                this.CheckExtensions(trp.extensions, dbtrp);
                                dbex.Track.AddPoint(dbtrp);
                            }
                        }
                        
                        // Runs only after all points are added, so the statistics cover the whole
                        // track.
                        PointsStatistic.UpdateTrackStatistic(dbtr, dbex.Track);                        
                        _marks.Add(dbex);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                _error = HelperX.CreateExeptionMessage(ex, true, null);
            }
        }

        #region Extensions

        /// <summary>
        /// Looks at each extension element of a route point by local name only, so any namespace
        /// prefix matches. Only a ShapingPoint element changes the point.
        /// </summary>
        private void CheckExtensions(extensionsType extension, RouteWaypoint rwp)
        {
            if (extension?.Any == null)
                return;

            foreach (var any in extension.Any)
            {
                var n = any.Name?.LocalName;
                if (n == "ViaPoint")
                {
                }
                else if (n == "ShapingPoint")
                {
                    // Reverse of the export mapping that writes ShapingPoint for intermediate
                    // points.
                    DbHelper.SetIntermediatePoint(rwp);
                }
            }
        }

        /// <summary>
        /// Copies sensor values from TrackPointExtension children onto the trackpoint; other
        /// extension elements are ignored.
        /// </summary>
        private void CheckExtensions(extensionsType extension, Trackpoint trp)
        {
            if (extension?.Any == null)
                return;

            foreach (var any in extension.Any)
            {
                var n = any.Name?.LocalName;
                if (n == "TrackPointExtension")
                {
                    foreach (var x in any.Elements())
                    {
                        // Both element names feed Temperature. A value that fails to parse falls
                        // through the later checks and leaves the property unchanged.
                        if (x.Name.LocalName == "atemp" || x.Name.LocalName == "Temperature")
                        {
                            if (float.TryParse(x.Value, out float temp))
                            {
                                trp.Temperature = temp;
                                continue;
                            }
                        }
                        if (x.Name.LocalName == "cad")
                        {
                            // The cad value is stored as steps per minute; anything that is not a
                            // ushort (0 to 65535) is skipped.
                            if (ushort.TryParse(x.Value, out ushort spm))
                            {
                                trp.StepsPerMinute = spm;
                                continue;
                            }
                        }
                        if (x.Name.LocalName == "hr")
                        {
                            // The hr value is stored as beats per minute; values that do not parse
                            // as ushort are skipped.
                            if (ushort.TryParse(x.Value, out ushort bpm))
                            {
                                trp.HeartBeatsPerMinute = bpm;
                                continue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies totals from a TrackStatsExtension element onto the track, matching the children
        /// by local name. An element missing from the file leaves its property as it was.
        /// </summary>
        private void CheckExtensions(extensionsType extension, Track tr)
        {
            if (extension?.Any == null)
                return;

            foreach (var any in extension.Any)
            {
                var n = any.Name?.LocalName;
                if (n == "TrackExtension")
                {
                }
                else if (n == "TrackStatsExtension")
                {
                    foreach (var x in any.Elements())
                    {
                        if (x.Name.LocalName == "Distance")
                        {
                            // Values are converted through Units helpers, doubles for distance,
                            // speed and duration, integers for ascent, descent, calories and
                            // cadence.
                            tr.LengthMeters = Units.StringToDouble(x.Value);
                        }
                        if (x.Name.LocalName == "MaxSpeed")
                        {
                            tr.MaxSpeed = Units.StringToDouble(x.Value);
                        }
                        if (x.Name.LocalName == "TotalElapsedTime")
                        {
                            tr.DurationSeconds = Units.StringToDouble(x.Value);
                        }
                        if (x.Name.LocalName == "Ascent")
                        {
                            tr.AscentMeters = Units.StringToInt(x.Value);
                        }
                        if (x.Name.LocalName == "Descent")
                        {
                            tr.DescentMeters = Units.StringToInt(x.Value);
                        }
                        if (x.Name.LocalName == "Calories")
                        {
                            tr.Calories = Units.StringToInt(x.Value);
                        }
                        if (x.Name.LocalName == "AvgCadence")
                        {
                            tr.AvgCadence = Units.StringToInt(x.Value);
                        }
                    }
                }
            }
        }

        private void Qv7Extensions()
        {
        }

        #endregion
        #endregion

        #endregion
    }
}
