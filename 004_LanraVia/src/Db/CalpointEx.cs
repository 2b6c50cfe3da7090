/*
 * Lets one calibration point of a map be shown and edited like a waypoint. The constructor takes
 * the waypoint's Pos as the point's index into the parent map's calibration point list. PointMoved
 * and DeletePoint both read the MapItem calibration from ParentMap, change the entry at that
 * index, assign the calibration back and ask the parent map for a full save. Persistence therefore
 * goes through the parent map and not through this wrapper.
 */
using System;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Maps.Projection;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class CalpointEx : IMarkEx, IComparable
    {
        /// <summary>
        /// Position of this point in the parent map's CalibrationPoints list, taken from
        /// Waypoint.Pos and fixed at construction.
        /// </summary>
        private int _calPointIndex;
        public IMarkEx ParentMap { get; set; }

        public CalpointEx(Waypoint poi, IMarkEx mapex)
        {
            Mark = poi;
            ParentMap = mapex;
            _calPointIndex = poi.Pos;
        }

        public void PointMoved(Tuple<double, double> newpixel)
        {
            var info = ((MapItem)ParentMap.Mark).Calibration;
            var point = info.CalibrationPoints[_calPointIndex];
            // The int casts truncate toward zero: a pixel of (12.8, -3.7) is stored as (12, -3).
            point.MapPoint.X = (int)newpixel.Item1; 
            point.MapPoint.Y = (int)newpixel.Item2; 
            ((MapItem)ParentMap.Mark).Calibration = info;
            // The calibration is assigned back to the MapItem before the parent map is fully
            // saved, so the change is stored with the map itself.
            ParentMap.Save(true);
        }

        public void DeletePoint()
        {
            var info = ((MapItem)ParentMap.Mark).Calibration;
            info.CalibrationPoints.RemoveAt(_calPointIndex);
            ((MapItem)ParentMap.Mark).Calibration = info;
            ParentMap.Save(true);
        }
        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.Waypoint;

        public IMark Mark { get; set; }
        public ViewModel Viewmodel{ get; set; }

        /// <summary>
        /// Read-only state follows the parent map's view model, not the Viewmodel property of this
        /// wrapper.
        /// </summary>
        public bool IsReadOnly => ParentMap.Viewmodel.IsReadOnly;

        public Segments Track { get; set; }
        public LocationArea BoundingBox { get; }
        public VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }
        public LocationVector Vector { get; set; }
        public IMarkEx Clone => throw new NotImplementedException();
        public Coordinate Startpoint => throw new NotImplementedException();
        public MouseHit MouseHit { get; set; }

        public void SetVectorStart(Coordinate coo) { }
        public override string ToString()
        {
            return Mark.Name;
        }

        public int CompareTo(object obj)
        {
            // Orders by mark name using string.CompareTo, which is culture-sensitive.
            return Mark.Name.CompareTo((obj as IMarkEx).Mark.Name);
        }

        public void Save(bool full_save)
        {

        }
    }
}
