/*
 * Stands in for the what3words API (v3 convert-to-coordinates and convert-to-3wa, JSON). Its own
 * reversible scheme: the area 45-56° N, 5-18° E is cut into squares of 1/36000° latitude by
 * 1/24000° longitude (about 3 m); a square's number, row by row, written with six digits of base 74,
 * gives three words of two small words each ("hawkmill.riverfox.pondyew"). Words the scheme can't
 * read and positions outside the area give the error object.
 */
using System;
using System.Linq;
using System.Text.Json;

namespace WebServices
{
    public class What3Words
    {
        // no word starts with another, so a joined word splits one way only
        static readonly string[] Words = ("ant bay bell cave clay cliff cloud corn crow deer dove dune elm fern fig fir flint fox frog gate goat hare hawk hay hill " +
            "iris ivy jay kite lake lamb lark leaf lily lynx mill mint mole moon moss moth nest nut oak owl path pear pine plum pond quail rain reed " +
            "river rock rose rye sage sand seal snow star stone swan tide toad vale vine wasp wave wolf wren yak yew").Split(' ');
        const double South = 45, West = 5, RowsPerDegree = 36000, ColsPerDegree = 24000;
        const long Rows = (long)(11 * RowsPerDegree), Cols = (long)(13 * ColsPerDegree);

        readonly Geocoding _places;

        public What3Words(Geocoding places) { _places = places; }

        public Answer Api(Req r)
        {
            if (string.IsNullOrEmpty(r.Q("key"))) return Error("MissingKey", "Authentication failed; an API key is needed.");
            long square;
            if (r.Path == "/v3/convert-to-coordinates")
            {
                square = Read((r.Q("words") ?? "").Trim().TrimStart('/').ToLowerInvariant());
                if (square < 0) return Error("BadWords", "words must be three words of this scheme, separated by dots.");
            }
            else if (r.Path == "/v3/convert-to-3wa")
            {
                var c = (r.Q("coordinates") ?? "").Split(',');
                double lat = c.Length == 2 && double.TryParse(c[0], System.Globalization.NumberStyles.Float, Geo.US, out var a) ? a : double.NaN;
                double lon = c.Length == 2 && double.TryParse(c[1], System.Globalization.NumberStyles.Float, Geo.US, out var b) ? b : double.NaN;
                long row = (long)Math.Floor((lat - South) * RowsPerDegree), col = (long)Math.Floor((lon - West) * ColsPerDegree);
                if (double.IsNaN(lat) || double.IsNaN(lon) || row < 0 || row >= Rows || col < 0 || col >= Cols)
                    return Error("BadCoordinates", "coordinates must be lat,lng between 45 and 56° N and 5 and 18° E.");
                square = row * Cols + col;
            }
            else return Answer.NotFound(r.Path);

            double s = South + square / Cols / RowsPerDegree, w = West + square % Cols / ColsPerDegree;
            double clat = s + 0.5 / RowsPerDegree, clon = w + 0.5 / ColsPerDegree;
            var near = _places.Nearest(clat, clon);
            return Answer.Json(JsonSerializer.Serialize(new
            {
                country = near.CountryCode.ToUpper(),
                square = new { southwest = new { lng = w, lat = s }, northeast = new { lng = w + 1 / ColsPerDegree, lat = s + 1 / RowsPerDegree } },
                nearestPlace = near.City + ", " + near.State,
                coordinates = new { lng = clon, lat = clat },
                words = Write(square),
                language = "en",
            }));
        }

        /// <summary>
        /// Errors come as an object with code and message (with status 200, where the client reads them).
        /// </summary>
        static Answer Error(string code, string message) => Answer.Json(JsonSerializer.Serialize(new { error = new { code, message } }));

        static string Write(long square)
        {
            var d = new int[6];
            for (int i = 5; i >= 0; i--) { d[i] = (int)(square % Words.Length); square /= Words.Length; }
            return string.Join(".", Enumerable.Range(0, 3).Select(i => Words[d[2 * i]] + Words[d[2 * i + 1]]));
        }

        /// <summary>
        /// The square of three words, -1 when the scheme can't read them.
        /// </summary>
        static long Read(string text)
        {
            var parts = text.Split('.');
            if (parts.Length != 3) return -1;
            long square = 0;
            foreach (var part in parts)
            {
                int first = Array.FindIndex(Words, x => part.StartsWith(x, StringComparison.Ordinal));
                int second = first < 0 ? -1 : Array.IndexOf(Words, part.Substring(Words[first].Length));
                if (second < 0) return -1;
                square = (square * Words.Length + first) * Words.Length + second;
            }
            return square < Rows * Cols ? square : -1;
        }
    }
}
