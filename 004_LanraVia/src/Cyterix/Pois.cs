/*
 * Maps POI categories (PoiGroup) to comma-separated tag keyword lists, and from those to sets of
 * map style ids that decide which Pois are shown. Init fills the static keyword table and cache on
 * first use by GetKeys or GetStylePoiFilter. Filter sets are cached per keyword string for the
 * life of the process, so they hold the ids from the first VectorMap queried with that string.
 * UsePoi then checks a Poi against the current filter or, without one, against the display zoom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Localization;

namespace LanraVia.Cyterix
{
    public class Pois
    {
        public static List<PoiGroup> GetForSelection(bool including_all)
        {
            // Every PoiGroup except None is listed, and All is also removed unless including_all
            // is set.
            List<PoiGroup> list = new List<PoiGroup>((PoiGroup[])Enum.GetValues(typeof(PoiGroup)));
            list.Remove(PoiGroup.None);
            if (!including_all)
                list.Remove(PoiGroup.All);
            return list;
        }

        public static List<string> GetForSelectionString(List<PoiGroup> poigroups)
        {
            List<string> retlist = new List<string>();
            foreach (PoiGroup poigr in poigroups)
            {
                retlist.Add(poigr.LocalizeEnum());
            }
            return retlist;
        }

        public static List<LanraVia.Portal.Category> GetCategories()
        {
            // Keys are enum names, so Parse maps them back. Icon holds an icon name for All and a
            // key=value tag for each other group.
            return new List<LanraVia.Portal.Category>()
            {
                 new Portal.Category() { Key = PoiGroup.All.ToString(), Label = PoiGroup.All.LocalizeEnum(), Icon = "osm16_poi", },
                 new Portal.Category() { Key = PoiGroup.Petrol.ToString(), Label = PoiGroup.Petrol.LocalizeEnum(), Icon = "amenity=fuel" },
                 new Portal.Category() { Key = PoiGroup.Camping.ToString(), Label = PoiGroup.Camping.LocalizeEnum(), Icon = "tourism=camp_site" },
                 new Portal.Category() { Key = PoiGroup.Accommodation.ToString(), Label = PoiGroup.Accommodation.LocalizeEnum(), Icon = "tourism=hotel" },
                 new Portal.Category() { Key = PoiGroup.Eating_Drinking.ToString(), Label = PoiGroup.Eating_Drinking.LocalizeEnum(), Icon = "amenity=restaurant" },
                 new Portal.Category() { Key = PoiGroup.Health.ToString(), Label = PoiGroup.Health.LocalizeEnum(), Icon = "amenity=hospital" },
                 new Portal.Category() { Key = PoiGroup.Money.ToString(), Label = PoiGroup.Money.LocalizeEnum(), Icon = "amenity=bank" },
                 new Portal.Category() { Key = PoiGroup.Public_Transport.ToString(), Label = PoiGroup.Public_Transport.LocalizeEnum(), Icon = "amenity=bus_station" },
                 new Portal.Category() { Key = PoiGroup.Shopping.ToString(), Label = PoiGroup.Shopping.LocalizeEnum(), Icon = "shop=supermarket" },
                 new Portal.Category() { Key = PoiGroup.Toilet.ToString(), Label = PoiGroup.Toilet.LocalizeEnum(), Icon = "amenity=toilets" },
                 new Portal.Category() { Key = PoiGroup.Parking.ToString(), Label = PoiGroup.Parking.LocalizeEnum(), Icon = "amenity=parking" },
                 new Portal.Category() { Key = PoiGroup.Police.ToString(), Label = PoiGroup.Police.LocalizeEnum(), Icon = "amenity=police" },
                 new Portal.Category() { Key = PoiGroup.E_Charging.ToString(), Label = PoiGroup.E_Charging.LocalizeEnum(), Icon = "amenity=charging_station" },
            };
        }

        /// <summary>
        /// Unknown or null strings give None. Enum.TryParse is case-sensitive here and also accepts
        /// numeric strings as raw values.
        /// </summary>
        public static PoiGroup Parse(string poigroup)
        {
            PoiGroup pg;
            if (PoiGroup.TryParse(poigroup, out pg))
                return pg;
            return PoiGroup.None;
        }

        /// <summary>
        /// The values are powers of two, with All 0 and None -1. Init only has entries for single
        /// values, so a combined value makes GetKeys throw KeyNotFoundException.
        /// </summary>
        [Flags]
        public enum PoiGroup { All = 0, None = -1, Petrol = 2, Camping = 4, Accommodation = 8, Eating_Drinking = 16, Health = 32, Money = 64, Public_Transport = 128, Shopping = 256, Toilet = 512, Parking = 1024, Police = 2048, E_Charging = 4096 }

        public class CurrentlyVisiblePois
        {
            /// <summary>
            /// True only for a non-null, non-empty set. UsePoi tests for null instead, so an empty
            /// set hides every poi.
            /// </summary>
            public bool HasPoiFilter { get { return StyleIdsFilter?.Count > 0; } }
            public HashSet<int> StyleIdsFilter { get; set; }
            public float QueryZoom { get; set; }
            public float DisplayZoom { get; set; }
        }

        private static Dictionary<PoiGroup, string> _poiGroupKeys;
        private static Dictionary<string, HashSet<int>> _poiFilterIdsCache;
        private static string[] _poiFilerMustNotContain;

        /// <summary>
        /// Runs once, guarded by _poiGroupKeys being null. Every group list ends with the place
        /// keywords, so cities and towns stay visible under any category filter. All maps to "" and
        /// None to null.
        /// </summary>
        private static void Init()
        {
            if (_poiGroupKeys == null)
            {
                _poiFilterIdsCache = new Dictionary<string, HashSet<int>>();
                _poiGroupKeys = new Dictionary<PoiGroup, string>();

                // places of interest
                string placeandicons = ",place=city,place=town";
                placeandicons += ",icon=town_,icon=town_";

                _poiGroupKeys.Add(PoiGroup.All, "");
                _poiGroupKeys.Add(PoiGroup.None, null);
                _poiGroupKeys.Add(PoiGroup.Petrol, "amenity=fuel,petrol,diesel,gas" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Camping, "camp,hut" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Accommodation, "hotel,hostel,motel,lodge,ressort,resort,guest,chalet,bed,breakfast" + placeandicons);

                _poiGroupKeys.Add(PoiGroup.Health, "hospital,pharma,emergency,rescue,doctor,medical,clinic,dentist" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Money, "bank,atm,bureau_de_change" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Eating_Drinking, "restaurant,bistro,food,cafe,coffee,amenity=bar,drinking,biergarten,amenity=pub" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Public_Transport, "aerodrome,airport,bus_stop,bus_station,tram_stop,railway=halt,railway=stop,light_rail,tram,subway,ferry_terminal" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Shopping, "shop,grocery,bakery,butchery" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Toilet, "ablutions,abattoir,wc,toilet" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Parking, "parking" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.Police, "police,control,emergency,customs,immigration,border,security" + placeandicons);
                _poiGroupKeys.Add(PoiGroup.E_Charging, "amenity=charging_station,charging" + placeandicons);

                // Passed to GetStylesContainingTags as the list of tags a matching style must not
                // contain.
                _poiFilerMustNotContain = new string[] { "l_roads=" };
            }
        }

        public static string GetKeys(PoiGroup poigroup)
        {
            Init();
            return _poiGroupKeys[poigroup];
        }

        /// <summary>
        /// All returns null, which UsePoi treats as no filter and so falls back to the zoom check.
        /// None has a null keyword string, which the cache lookup rejects with
        /// ArgumentNullException.
        /// </summary>
        public static HashSet<int> GetStylePoiFilter(PoiGroup poigroup, VectorMap vmap)
        {
            if (poigroup == PoiGroup.All)
                return null; // no poi filter applied!

            Init();
            return GetStylePoiFilter(_poiGroupKeys[poigroup], vmap);
        }

        public static HashSet<int> GetStylePoiFilter(string tagstring, VectorMap vmap)
        {
            Init();

            // The cache is keyed only by tagstring, not by vmap, so a second map with the same
            // keywords reuses the first map's ids. Keywords are split on commas, and empty entries
            // are passed along.
            if (!_poiFilterIdsCache.ContainsKey(tagstring))
            {
                var list = new HashSet<int>();

                var allkeys = tagstring.Split(new char[] { ',' });
                foreach (StyleTags item in vmap.GetStylesContainingTags(allkeys, _poiFilerMustNotContain))
                {
                    list.Add(item.Id);
                }

                _poiFilterIdsCache.Add(tagstring, list);
            }

            return _poiFilterIdsCache[tagstring];
        }

        /// <summary>
        /// Without a filter the zoom decides: DisplayZoom 14 with Z 15 hides the poi. With a filter
        /// the zoom is ignored, and only pois whose StyleId is in the set are shown.
        /// </summary>
        public static bool UsePoi(Poi poi, CurrentlyVisiblePois current)
        {
            if (current.StyleIdsFilter == null)
            {
                return current.DisplayZoom >= poi.Z;
            }
            else // poi category filter selected
            {
                if (current.StyleIdsFilter.Contains(poi.StyleId))
                    return true;
            }
            return false;
        }
    }
}
