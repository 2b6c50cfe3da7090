/*
 * Wraps a track mark with its point segments and the view model that stores them. Segments load
 * lazily through Track on first read, and setting Track to null makes the next read load them
 * again. A new point must pass a tracklog resolution check before it is created and appended. A
 * full Save stores the mark first, then rewrites all of its points with new numbers.
 */
using LanraVia.Geo;
using LanraVia.Maps;

namespace LanraVia.Db
{
    public class TrackEx : IMarkWithPointsEx
    {
        /// <summary>
        /// Backing list for Track, where null means not loaded yet, so PointsCount reports 0 and
        /// NeedRecalc reports false until Track has been read.
        /// </summary>
        private Segments _track { get; set; }

        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }
        public bool IsReadOnly { get { if (Viewmodel == null)return false; else return Viewmodel.IsReadOnly; } }
        public EnumsConsts.eDatatypes Datatype { get { return EnumsConsts.eDatatypes.Track; } }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public long ID { get; set; }
        public MouseHit MouseHit { get; set; }

        public override string ToString()
        {
            return $"TrackEx: {Mark?.Name}";
        }

        public TrackEx(Track track) : this(track, null) { }
        public TrackEx(Track track, ViewModel viewmodel)
        {
            Viewmodel = viewmodel;
            Mark = track;
            // An unsaved mark gets a random temporary ID, and Save clears it once the view model
            // has stored the mark.
            if (Mark.Id == 0) ID = DbExtensions.NewRandomID;
        }
        public LocationArea BoundingBox { get { return this.Track.BoundingBox; } }
        public Coordinate Startpoint { get { return this.Track.FirstPoint; } }
        public bool NeedRecalc
        {
            get { return this._track != null && this._track.Count > 0 && string.IsNullOrEmpty(Mark.Summary); }
            // The assigned value is not used: any assignment clears the summary and marks the
            // loaded segments dirty, so the getter reads true while points are loaded.
            set
            {
                Mark.Summary = null;
                this._track?.SetDirty();
            }
        }

        public void Save(bool full_save)
        {
            if (Viewmodel == null || Mark.IdCat == 0) return;
            Mark.Id = this.Viewmodel.SaveMark(Mark);
            // Points can only be keyed to the track after SaveMark has returned a non-zero id, so
            // the point rewrite waits for it.
            if (full_save && Mark.Id != 0) SaveAndRenumberPoints();
            if (this.ID != 0) this.ID = 0;
        }
        private void SaveAndRenumberPoints()
        {
            if (Mark.Id != 0)
            {
                // All stored points of the track are removed before the renumbered list is added,
                // otherwise the old rows would remain next to the new ones.
                this.Viewmodel.DeleteTrackpoints(Mark.Id, DeleteMode.Delete);

                //add new list
                var newlist = Track.GetRenumberedList(Mark.Id);
                this.Viewmodel.SavePointsAdd(newlist);
            }
        }

        public string Summary
        {
            get { return Viewmodel.GetSummary(Mark); }
        }

        public int PointsCount
        {
            get { return _track == null ? 0 : _track.CountPoints; }
        }
        /// <summary>
        /// segments
        /// </summary>
        public Segments Track
        {
            get
            {
                if (_track == null)
                {
                    // Only a saved mark (Id > 0) with a view model can have stored segments, and
                    // anything else starts with an empty list.
                    if (this.Viewmodel != null && this.Mark.Id > 0)
                        _track = this.Viewmodel.GetSegments(Mark);
                    else
                        _track = new Segments();
                }
                return _track;
            }
            set { _track = value; }
        }

        public TrackpointEx AppendPoint(Coordinate point, bool fp, int tracklogresolution)
        {
            // Returns null and adds nothing when the resolution check rejects the new position.
            if (Calculations.TracklogResolutionNewPosition(point, tracklogresolution))
            {
                var resultpoint = Viewmodel == null ?
                    new Trackpoint { Coordinate = point, Fp = fp } :
                    Viewmodel.AddTrackPoint(Mark as Track, point, fp);
                Track.AddPoint(resultpoint);
                return new TrackpointEx(resultpoint, this);
            }
            return null;
        }
        public TrackpointEx InsertPoint(Trackpoint trp, int insert_at)
        {
            // The caller's point is copied and given this track as parent, and the whole list is
            // rewritten because the insertion shifts the numbers of all later points.
            var trp2 = (Trackpoint)trp.Clone;
            trp2.IdParent = Mark.Id;
            Track.InsertPoint(trp2, insert_at);
            this.SaveAndRenumberPoints();
            this.NeedRecalc = true;
            return new TrackpointEx(trp2, this);
        }

        public LocationVector Vector { get; set; }
        public void SetVectorStart(Coordinate coo)
        {
            if (Viewmodel != null)
                this.Vector = new LocationVector(coo, Track.FirstPoint);
        }

        public IMarkEx Clone
        {
            get
            {
                return new TrackEx(Mark.Clone as Track, this.Viewmodel) { Track=this.Track.Clone };
            }
        }
        public ITourPlanner TourPlanner { get; set; }
        public void AddPoint(IMarkPoint point)
        {
            this.AppendPoint(point.Coordinate, false, 0);
        }

        public void ClearPoints()
        {
            this.Track.Clear();
        }
    }
}
