/*
 * Turns a definition string into a projection. It parses the string, merges an +init entry's
 * parameters beneath the explicit ones, and picks the class by +proj from mProjections. Lookup
 * maps authority:code names to definition strings held in resource tables.
 * ProjectionFactoryFromName runs that text back through ProjectionFactory.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using Proj4CSharp.Projs;
using static Proj4CSharp.Common;

namespace Proj4CSharp
{
    /// <summary>
    /// Builds projections from PROJ.4 parameter strings or from init names such as "EPSG:3857".
    /// </summary>
    public static class Proj4CSharp
    {
        public const double DEG_TO_RAD = Math.PI / 180.0;
        public const double RAD_TO_DEG = 180.0 / Math.PI;

        /// <summary>
        /// Maps proj names to constructors. Aliases share a class, and the class itself checks the
        /// name, e.g. PJ_tmerc applies zone rules only for utm.
        /// </summary>
        static readonly Dictionary<string, Func<Dictionary<string, string>, IProjection>> mProjections = new Dictionary<string, Func<Dictionary<string, string>, IProjection>>
        {
            { "latlong", p => new PJ_latlong(p) },
            { "longlat", p => new PJ_latlong(p) },
            { "latlon", p => new PJ_latlong(p) },
            { "lonlat", p => new PJ_latlong(p) },
            { "merc", p => new PJ_merc(p) },
            { "tmerc", p => new PJ_tmerc(p) },
            { "utm", p => new PJ_tmerc(p) },
            { "wag3", p => new PJ_wag3(p) },
            { "wag7", p => new PJ_wag7(p) },
            { "wink1", p => new PJ_wink1(p) },
        };

        /// <summary>
        /// "+proj=merc +a=6378137 +b=6378137"; '+' is optional and "+init=epsg:3857" adds the
        /// parameters of that entry.
        /// </summary>
        public static IProjection ProjectionFactory(string definition)
        {
            // An empty or whitespace definition raises error 1.
            if (string.IsNullOrWhiteSpace(definition))
                throw Error(1);
            Dictionary<string, string> parameters = Parse(definition);
            string value;
            // An init entry only fills keys not already given, so "+init=epsg:3857 +x_0=10" keeps
            // x_0=10. The entry's own init key is never added, since init is already present.
            if (parameters.TryGetValue("init", out value))
                foreach (var pair in Parse(Lookup(value)))
                    if (!parameters.ContainsKey(pair.Key))
                        parameters.Add(pair.Key, pair.Value);
            // A missing proj raises error 4, and a name not in the table raises error 5.
            if (!parameters.TryGetValue("proj", out value))
                throw Error(4);
            Func<Dictionary<string, string>, IProjection> create;
            if (!mProjections.TryGetValue(value, out create))
                throw Error(5);
            IProjection projection = create(parameters);
            ((PJ)projection).InitParameter = definition;
            return projection;
        }

        /// <summary>
        /// "EPSG:4326", "ESRI:54004", "IGNF:LAMB93", "NAD27:101", "NAD83:101".
        /// </summary>
        public static IProjection ProjectionFactoryFromName(string name)
        {
            IProjection projection = ProjectionFactory(Lookup(name));
            ((PJ)projection).InitParameter = name;
            return projection;
        }

        static string Lookup(string name)
        {
            // A name without a colon raises error 3. The authority and code are upper-cased and
            // the code trimmed, so "epsg: 3857" looks up EPSG_3857. An unknown authority leaves
            // table null, which raises error 2 just like an unknown code.
            int colon = name.IndexOf(':');
            if (colon < 0)
                throw Error(3);
            string authority = name.Substring(0, colon).ToUpperInvariant();
            ResourceManager table = null;
            switch (authority)
            {
                case "EPSG": table = InitFiles.EPSG.ResourceManager; break;
                case "ESRI": table = InitFiles.ESRI.ResourceManager; break;
                case "IGNF": table = InitFiles.IGNF.ResourceManager; break;
                case "NAD27": table = InitFiles.NAD27.ResourceManager; break;
                case "NAD83": table = InitFiles.NAD83.ResourceManager; break;
            }
            string definition = table?.GetString(authority + "_" + name.Substring(colon + 1).Trim().ToUpperInvariant());
            if (definition == null)
                throw Error(2);
            return definition;
        }
    }
}
