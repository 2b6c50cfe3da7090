/*
 * The position state of the device behind IGpsListener.MyLocation. The GPS code of the platform
 * hands it every fix through NewLocation and a lost or switched-off receiver through NewStatus.
 * A fix is logged into the online track of the GPS database while the tracklog is on (at the
 * tracklog resolution of the settings) and shared with the live-location server while sharing is
 * on (at most once per share interval). Listeners learn of each step through the events.
 */
using System;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Live.Azure;
using LanraVia.Localization;

namespace LanraVia.Geo
{
    public class CurrentLocation
    {
        public enum eStatus { Off, NoFix, Fix }

        public delegate void NewLocationDelegate(Coordinate newlocation);
        public delegate void NewStatusDelegate(eStatus newstatus);
        public delegate void LocationSharedDelegate();
        public delegate void NewTrackpointSavedDelegate();

        public event NewLocationDelegate OnNewLocation;
        public event NewStatusDelegate OnNewStatus;
        public event LocationSharedDelegate OnLocationShared;
        public event NewTrackpointSavedDelegate OnNewTrackpointSaved;

        const string TracklogName = "Tracklog";

        AppSettings _settings;
        ViewModel _gpsonlinelogs;
        TrackEx _tracklog;
        bool _newsegment = true;

        /// <param name="gpsonlinelogs">the database that holds the online track; null logs nothing</param>
        public CurrentLocation(AppSettings settings, ViewModel gpsonlinelogs)
        {
            _settings = settings;
            _gpsonlinelogs = gpsonlinelogs;
        }

        public Coordinate Location { get; private set; } = new Coordinate();

        public eStatus Status { get; private set; } = eStatus.Off;

        public bool IsOk => Status == eStatus.Fix && Location.IsOk;

        public AzureRestClient ShareClient { get; } = new AzureRestClient();

        public bool TracklogActive
        {
            get { return _settings.TracklogActive; }
            set
            {
                // The first point after switching on starts a new segment of the online track.
                if (value && !_settings.TracklogActive) _newsegment = true;
                _settings.TracklogActive = value;
            }
        }

        /// <summary>
        /// A new waypoint at the current position, named as the start of a route.
        /// </summary>
        public Waypoint ToWaypointStart => new Waypoint { Name = AppResources.NaviStartpoint, Coordinate = Location.Clone() };

        public void NewStatus(eStatus status)
        {
            if (status != eStatus.Fix) _newsegment = true;
            if (status != Status)
            {
                Status = status;
                OnNewStatus?.Invoke(status);
            }
        }

        public void NewLocation(Coordinate newlocation)
        {
            Location = newlocation;
            NewStatus(eStatus.Fix);
            if (TracklogActive && IsOk) SaveTrackpoint(newlocation);
            OnNewLocation?.Invoke(newlocation);
            if (_settings.ShareMyLocation) _ = ShareLocation(newlocation);
        }

        /// <summary>
        /// Tells the listeners the last fix again, e.g. after the route they follow has changed.
        /// </summary>
        public void ResendCurrentLocation()
        {
            if (IsOk) OnNewLocation?.Invoke(Location);
        }

        void SaveTrackpoint(Coordinate location)
        {
            if (_gpsonlinelogs == null) return;
            if (_gpsonlinelogs.NeedNewOnlineTrack(_settings.GpsNewTracklogEachDay)) _newsegment = true;
            var track = _gpsonlinelogs.GetOnlineTrack(TracklogName, true);
            if (track == null) return;
            if (_tracklog == null || _tracklog.Mark != track) _tracklog = new TrackEx(track, _gpsonlinelogs);
            if (_tracklog.AppendPoint(location, _newsegment, _settings.TracklogResolution) != null)
            {
                _newsegment = false;
                OnNewTrackpointSaved?.Invoke();
            }
        }

        async Task ShareLocation(Coordinate location)
        {
            // Throttled by the client to one upload per interval; listeners show its LastResult.
            await ShareClient.ShareMyLocation(_settings.ShareMyUID, location, _settings.ShareIntervallSeconds, _settings.ShareMessage);
            OnLocationShared?.Invoke();
        }
    }
}
