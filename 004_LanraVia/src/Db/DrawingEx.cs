/*
 * Holds a drawing mark and the polylines drawn for it, all sharing one style: black at width 2. A
 * polyline is added either directly as a list of lat/lon points or built from a WGS84 area as the
 * closed outline of that area. Read-only state comes from the view model and is false when there
 * is none.
 */
using System;
using System.Collections.Generic;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class DrawingEx : IMarkEx, IComparable
    {
        /// <summary>
        /// The single style for every polyline of this drawing; each read returns the same
        /// instance.
        /// </summary>
        public SingleStyle PolylineStyle { get; } = new SingleStyle { Color = HelperX.Rgb2Color(0, 0, 0), Size = 2f, Flagstyle = 0 };
        /// <summary>
        /// Get-only, but the list itself can change; both AddPolyline overloads append to it.
        /// </summary>
        public List<ListLatLon> Polylines { get; } = new List<ListLatLon>();
        public DrawingEx(Drawing drawing, ViewModel viewmodel)
        {
            Mark = drawing;
            Viewmodel = viewmodel;
        }

        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.Drawing;
        public bool Hidden { get; set; }
        public void Save(bool full_save)
        {
        }

        /// <summary>
        /// Turns the area into a ring of five points: northwest, northeast, southeast, southwest
        /// and back to northwest, so the rectangle draws closed. Areas in any unit other than WGS84
        /// coordinates are ignored. Values are narrowed from double to float, so a latitude such as
        /// 48.1234567891 keeps only about seven significant digits.
        /// </summary>
        public void AddPolyline(LocationArea area)
        {
            if (area.Unit != Units.eUnits.CoordinateWgs84) return;
            var northwest = area.Northwest;
            var southwest = area.Southwest;
            var northeast = area.Northeast;
            var southeast = area.Southeast;
            Polylines.Add(new ListLatLon { new LatLon { Lat = (float)northwest.Latitude, Lon = (float)northwest.Longitude }, new LatLon { Lat = (float)northeast.Latitude, Lon = (float)northeast.Longitude }, new LatLon { Lat = (float)southeast.Latitude, Lon = (float)southeast.Longitude }, new LatLon { Lat = (float)southwest.Latitude, Lon = (float)southwest.Longitude }, new LatLon { Lat = (float)northwest.Latitude, Lon = (float)northwest.Longitude } });
        }

        public void AddPolyline(ListLatLon latlons)
        {
            // Adds the given list reference as it is, without checking that the ring is closed.
            Polylines.Add(latlons);
        }

        public MouseHit MouseHit { get; set; }
        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }

        public bool IsReadOnly
        {
            get
            {
                if (Viewmodel == null) return false;
                return Viewmodel.IsReadOnly;
            }
        }

        public Segments Track { get; set; }
        public LocationArea BoundingBox { get; }
        public VectorMap VectorMap { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }
        public LocationVector Vector { get; set; }
        public IMarkEx Clone { get => throw new NotImplementedException(); }
        public Coordinate Startpoint { get => throw new NotImplementedException(); }

        public void SetVectorStart(Coordinate coo) { }

        public override string ToString()
        {
            return Mark.Name;
        }

        public int CompareTo(object obj)
        {
            return Mark.Name.CompareTo((obj as IMarkEx).Mark.Name);
        }
    }
}
