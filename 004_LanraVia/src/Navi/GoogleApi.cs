/*
 * Holds a single public constant key string for Google API requests.
 */
using LanraVia.Geo;

namespace LanraVia.Navi
{
    public class GoogleApi
    {
        public const string KEY = "YOUR_GOOGLE_API_KEY";
    }
}
