/*
 * Enumeration of the two reference points a search can start from.
 */
namespace LanraVia.Declares
{
    public class Search
    {
        public enum eSearchLocation { My_location, Map_cursor }
    }
}
