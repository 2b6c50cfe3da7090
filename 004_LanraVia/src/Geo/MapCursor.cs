/*
 * The cursor of the map: a position set by a tap or a search, with the text shown for it. The
 * text holds the coordinate in the coordinate system of the settings and, when asked for, the
 * elevation and the address there (both looked up online after the position is set) and the
 * info of the map line under the cursor. Every change of position or text raises OnCursorChanged.
 */
using System;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Portal;

namespace LanraVia.Geo
{
    public class MapCursor
    {
        public event Action OnCursorChanged;

        public eSearchWhere RequestCursorAddressSearchEngine { get; set; } = eSearchWhere.NominatimReverse;
        public bool RequestCursorAddress { get; set; }
        public bool RequestCursorElevation { get; set; }

        public Coordinate Location { get; private set; } = new Coordinate();
        public Address Address { get; private set; }

        string _lineinfo = "";
        /// <summary>
        /// Info of the map line under the cursor, set by the map after the position.
        /// </summary>
        public string LineInfo
        {
            get { return _lineinfo; }
            set
            {
                _lineinfo = value ?? "";
                Refresh();
            }
        }

        public string LocationText
        {
            get
            {
                if (!Location.IsOk) return "";
                var text = Coordinatesystems.ToStringCoo(Location);
                if (RequestCursorElevation && Location.Altitude != 0) HelperX.AddToString(ref text, "\n", Units.ToStringAlt(Location.Altitude));
                if (RequestCursorAddress && Address != null) HelperX.AddToString(ref text, "\n", Address.Short);
                HelperX.AddToString(ref text, "\n", LineInfo);
                return text;
            }
        }

        public void SetLocation(Coordinate location)
        {
            if (location == null) return;
            var coo = new Coordinate(location.Latitude, location.Longitude);
            Location = coo;
            Address = null;
            _lineinfo = "";
            Refresh();
            if (!coo.IsOk) return;
            if (RequestCursorElevation) _ = RequestElevation(coo);
            if (RequestCursorAddress) _ = RequestAddress(coo);
        }

        /// <summary>
        /// Tells the listeners the text again, e.g. after the coordinate system has changed.
        /// </summary>
        public void Refresh()
        {
            OnCursorChanged?.Invoke();
        }

        /// <summary>
        /// A new waypoint at the cursor, named by its address when one is known.
        /// </summary>
        public Waypoint ToWaypoint => new Waypoint
        {
            Coordinate = Location.Clone(),
            Name = Address != null && !string.IsNullOrEmpty(Address.Short) ? Address.Short : Coordinatesystems.ToStringCoo(Location),
        };

        // The answers arrive later; one for a position the cursor has left is dropped.
        async Task RequestElevation(Coordinate coo)
        {
            if (await BingElevation.GetElevation(coo) && coo == Location) Refresh();
        }

        async Task RequestAddress(Coordinate coo)
        {
            var result = await MultiSearch.AsyncSearchJob(new SearchJob(RequestCursorAddressSearchEngine) { Center = coo, Phrase = null, ZoomLevel = 18 });
            if (result.HasResult && coo == Location)
            {
                Address = result.Address;
                Refresh();
            }
        }
    }
}
