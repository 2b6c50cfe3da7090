/*
 * Maps the four sort modes to localized menu labels and back, and to an SQL ORDER BY clause on
 * Name or DateTime. Labels mark the current mode with a " (*)" suffix, and TryParse matches by
 * prefix so marked labels still parse.
 */
using LanraVia.Localization;

namespace LanraVia.Db
{
    public class Sorting
    {

        /// <summary>
        /// Mode.None has no label, so it gives "" (or " (*)" when it is also the current mode).
        /// </summary>
        public static string ModeLabel(Mode mode, Mode current)
        {
            var label = string.Empty;
            switch (mode)
            {
                case Mode.NameAZ:
                    label = AppResources.SortAZ;
                    break;
                case Mode.NameZA:
                    label = AppResources.SortZA;
                    break;
                case Mode.TimeNewest:
                    label = AppResources.SortNewer;
                    break;
                case Mode.TimerOldest:
                    label = AppResources.SortOlder;
                    break;
            }
            if (mode == current) label += " (*)";
            return label;
        }
        public static bool TryParse(string modelabel,out Mode mode)
        {
            // StartsWith instead of equality lets a label carrying the " (*)" suffix from
            // ModeLabel map back to its mode.
            if (modelabel.StartsWith(AppResources.SortAZ)) mode = Mode.NameAZ;
            else if (modelabel.StartsWith(AppResources.SortZA)) mode = Mode.NameZA;
            else if (modelabel.StartsWith(AppResources.SortNewer)) mode = Mode.TimeNewest;
            else if (modelabel.StartsWith(AppResources.SortOlder)) mode = Mode.TimerOldest;
            else { mode = Mode.None; return false; }
            return true;
        }
        /// <summary>
        /// The clause has no leading space, and Mode.None gives "", so callers add their own
        /// separator and can append the result as is.
        /// </summary>
        public static string OrderBy(Mode sort)
        {
            var query = string.Empty;
            if (sort == Mode.NameAZ) query = "ORDER BY [Name] ASC";
            else if (sort == Mode.NameZA) query = "ORDER BY [Name] DESC";
            else if (sort == Mode.TimeNewest) query = "ORDER BY [DateTime] DESC";
            else if (sort == Mode.TimerOldest) query = "ORDER BY [DateTime] ASC";
            return query;
        }
        public enum Mode { None, NameAZ, NameZA, TimeNewest, TimerOldest }
    }


}
