/*
 * Stands in for the Bing Maps elevation service (/REST/v1/Elevation/List): points=lat,lon,... by
 * GET in the query or by POST in the body; the heights come from the plain terrain of Geo.Elevation.
 */
using System;
using System.Linq;
using System.Text.Json;

namespace WebServices
{
    public static class Elevation
    {
        static readonly string[] Parameters = { "points", "key", "heights", "o", "output" };

        public static Answer Bing(Req r)
        {
            Func<int, string, Answer> error = (code, msg) => Answer.Json(JsonSerializer.Serialize(new { authenticationResultCode = code == 401 ? "InvalidCredentials" : "ValidCredentials", errorDetails = new[] { msg }, resourceSets = new object[0], statusCode = code, statusDescription = code == 401 ? "Unauthorized" : "Bad Request" }), code);
            if (!r.Path.Equals("/REST/v1/Elevation/List", StringComparison.OrdinalIgnoreCase)) return Answer.NotFound(r.Path);
            // Any non-empty key is accepted here; Bing answers 401 for keys it does not know.
            if (string.IsNullOrEmpty(r.Q("key"))) return error(401, "Access was denied. You may have entered your credentials incorrectly.");
            var unknown = r.Query.AllKeys.FirstOrDefault(k => k == null || !Parameters.Contains(k));
            if (unknown != null) return error(400, "One or more parameters are not valid: " + unknown);
            var points = r.Q("points");
            if (points == null && r.Method == "POST" && r.Body != null && r.Body.StartsWith("points=")) points = r.Body.Substring(7);
            double[] v;
            // Bing also accepts its compressed point encoding; having no commas, such a string
            // splits to one value here and gets 400.
            try { v = (points ?? "").Split(',').Select(Geo.P).ToArray(); }
            catch (Exception) { return error(400, "The points parameter is not valid."); }
            if (v.Length == 0 || v.Length % 2 != 0) return error(400, "The points parameter is not valid.");
            var elevations = Enumerable.Range(0, v.Length / 2).Select(i => Geo.Elevation(v[2 * i], v[2 * i + 1])).ToArray();
            return Answer.Json(JsonSerializer.Serialize(new
            {
                authenticationResultCode = "ValidCredentials",
                resourceSets = new[] { new { estimatedTotal = 1, resources = new[] { new { __type = "ElevationData:http://schemas.microsoft.com/search/local/ws/rest/v1", elevations, zoomLevel = 14 } } } },
                statusCode = 200, statusDescription = "OK",
            }));
        }
    }
}
