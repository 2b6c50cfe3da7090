/*
 * Wraps a waypoint mark for display and saving, and raises PropertyChanged when its Hidden state
 * flips. Saving goes through the view model only when one is attached and the mark has a category.
 * A waypoint that is a shared live location adds its position to a daily track log on each full
 * save. It can also carry a destination, which yields a two-point route and a distance in the
 * label, and its label text comes from the live-location server of its source.
 */
using System;
using System.Collections.Generic;
using LanraVia.Geo;
using LanraVia.Cyterix;
using LanraVia.Exif;
using LanraVia.Live;
using System.ComponentModel;
using LanraVia.Maps;

namespace LanraVia.Db
{
    public class WaypointEx : IMarkEx, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }
        public string Name2 { get; set; }
        public bool IsReadOnly { get { if (Viewmodel == null) return false; else return Viewmodel.IsReadOnly; } }
        public EnumsConsts.eDatatypes Datatype { get { return EnumsConsts.eDatatypes.Waypoint; } }
        public MouseHit MouseHit { get; set; }
        /// <summary>
        /// A waypoint has no segments: every read returns a new empty list and assignments are
        /// ignored.
        /// </summary>
        public Segments Track { get { return new Segments(); } set { } }

        private bool _hidden;

        public LocationArea BoundingBox
        {
            get { return new LocationArea(Mark.Coordinate()); }
        }

        public Coordinate Startpoint { get { return Mark.Coordinate(); } }

        public bool Hidden
        {
            get
            {
                return _hidden;
            }

            set
            {
                // Notifies only on a real change, so setting the same value raises no event.
                if (value != _hidden)
                {
                    _hidden = value;
                    NotifyPropertyChanged("Hidden");
                }
            }
        }
        public bool NeedRecalc { get; set; }

        public long ID { get; set; }

        public WaypointEx(IMark wp) : this(wp, null) { }
        public WaypointEx(IMark wp, ViewModel viewmodel)
        {
            Viewmodel = viewmodel;
            Mark = wp;
            // Unsaved marks get a random temporary ID.
            if (Mark.Id == 0) ID = DbExtensions.NewRandomID;
        }
        /// <summary>
        /// Keeps the given ID as it is, even zero, and is used for points rebuilt from serialized
        /// data.
        /// </summary>
        public WaypointEx(IMark wp, ViewModel viewmodel, long id)
        {
            Viewmodel = viewmodel;
            Mark = wp;
            ID = id;
        }

        public void Save(bool full_save)
        {
            if (Viewmodel != null && Mark.IdCat != 0)
            {
                // With the sign bit of Flags set, only a waypoint built from the coordinate, name
                // and category is saved, and the shared-track and EXIF steps are skipped.
                if (HelperX.IsFlagSet(Mark.Flags, int.MinValue))
                {
                    var rwp = (Mark as IMarkPoint).Coordinate.ToWp(Mark.Name);
                    rwp.IdCat = Mark.IdCat;
                    this.Viewmodel.SaveMark(rwp);
                }
                else
                {
                    this.Viewmodel.SaveMark(Mark);
                    if (full_save && IsSharedLocation) SaveSharedLocationTrack();
                    // After the mark is stored, ExifFile decides whether the coordinate must also
                    // be written back to the mark's file.
                    if (ExifFile.NeedSave(Mark)) ExifFile.TrySaveCoordinate(Mark);
                }
            }
        }

        public static IMarkEx FromSerializedPoi(Poi poi)
        {
            // No view model is attached, so the result is not saved until one is set, and it keeps
            // the serialized point's id.
            return new WaypointEx(CyterixHelper.ToWP(poi, "", (RenderThemeEx)null), null, poi.Id);
        }

        public Poi ToPoi()
        {
            return CyterixHelper.ToPoi(Mark as Waypoint, this.ID);
        }

        public bool IsSharedLocation { get { return (Mark as Waypoint).IsSharedLocation; } }

        public TrackEx SharedLocationTrackEx { get; private set; }

        public Track SharedLocationTrack { get; private set; }

        public Coordinate SharedLocationDest { get; set; }

        private void SaveSharedLocationTrack()
        {
            if (HelperX.IsFlagSet(Mark.Flags, (int)EnumsConsts.eFlags.SaveTracklog))
            {
                // The track is created or fetched once per instance and named from the mark name
                // and the current day; later calls reuse it even after the day changes.
                if (SharedLocationTrack == null)
                {
                    SharedLocationTrack = this.Viewmodel.GetOrCreateTrack(Mark.Name + "_" + HelperX.TodayToString(), true, HelperX.Argb2Color(255, 255, 0, 0), HelperX.Argb2Color(255, 255, 255, 255));
                    SharedLocationTrackEx = new TrackEx(SharedLocationTrack, Viewmodel);
                    Db.Style.DefaultStyles.ApplyDefaultStyle(Style.DefaultStyles.StyleTypes.SharedTracklogStyle, SharedLocationTrack);
                }
                if (SharedLocationTrackEx != null)
                    SharedLocationTrackEx.AppendPoint(Mark.Coordinate(), false, 0);
            }
            else
            {
                // Turning the flag off drops the cached track, so turning it on again looks the
                // track up anew.
                SharedLocationTrack = null;
                SharedLocationTrackEx = null;
            }
        }
        public object SharedDestRouteLayer { get; set; }
        public RouteEx SharedDestRoute
        {
            get
            {
                // A new route object is built on every read, and the nested initializer sets
                // properties on the Mark that RouteEx already holds.
                return (SharedLocationDest != null) ? new RouteEx()
                {
                    Mark = { Visible = true, Flags = 0x00800010, Name = "Dest " + this.Mark.Name },
                    RWPs = new List<RouteWaypoint> { (Mark as Waypoint).ToRwp, new Waypoint { Coordinate = SharedLocationDest }.ToRwp }
                } : null;
            }
        }
        public string GetSharedLabel(ILiveLocation server = null)
        {
            var wp = Mark as Waypoint;
            // Without an explicit server, the server registered for the waypoint's Source supplies
            // the base label.
            if (server == null) server = LiveLocation.GetServer(wp.Source);
            var tracelabel = server.GetLabel(wp);
            // Speed is appended only above 1 with the flag set, so a speed of 0.8 adds nothing
            // while 5 adds a formatted speed.
            if (HelperX.IsFlagSet(wp.Flags, (int)EnumsConsts.eFlags.SharedShowSpeed) && wp.Speed > 1)
                tracelabel += " " + Units.ToStringSpeed(wp.Speed);

            if (SharedLocationDest != null)
            {
                var d = Calculations.CalcDistanceMeter(wp.Coordinate, SharedLocationDest);
                tracelabel += ", " + Units.ToStringDist(d);
            }
            // The latest label is also kept in SharedLabel for later reads.
            SharedLabel = tracelabel;
            return tracelabel;
        }
        public string SharedLabel { get; set; }

        public LocationVector Vector { get; set; }
        public void SetVectorStart(Coordinate coo)
        {
            this.Vector = new LocationVector(coo, Mark.Coordinate());
        }

        public IMarkEx Clone
        {
            get
            {
                return new WaypointEx(Mark.Clone as Waypoint, Viewmodel);
            }
        }

    }

}
