/*
 * A list of Link entries with factory methods and a round trip to and from XML. A list can be
 * built from one name and address, from one link, or from any sequence of links. Create(string)
 * and ToXml convert from and to an XML string, and both give null in the empty case. HasJpg and
 * IsSame are static so that they also accept null lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LanraVia;

namespace LanraVia.Db
{
    public class Links : List<Link>
    {
        public static Links Create(string name, string address)
        {
            return Create(new List<Link> { Link.Create(name, address)});
        }
        public static Links Create(Link singlelink)
        {
            return Create(new List<Link> { singlelink });
        }
        public static Links Create(IEnumerable<Link> linklist)
        {
            var links = new Links();
            links.AddRange(linklist);
            return links;
        }
        public static Links Create(string linksxml)
        {
            // Null or empty XML gives null rather than an empty list. Any deserialisation error is
            // caught in e and not passed on.
            if (String.IsNullOrEmpty(linksxml)) return null;
            Exception e;
            return linksxml.DeserialiseXmlString<Links>(out e);
        }

        public static bool HasJpg(Links links)
        {
            // True only for a non-null list with at least one .jpg or .jpeg address, matched
            // ignoring case.
            return links?.Any(l => l.Address.EndsWithCaseInvariant(".jpg") || l.Address.EndsWithCaseInvariant(".jpeg")) == true;
        }

        public static bool IsSame(Links links, Links otherlinks)
        {
            // Two null lists count as the same, and exactly one null list counts as different.
            if (links == null && otherlinks == null) return true;
            if (links == null || otherlinks == null) return false;
            if (links.Count != otherlinks.Count) return false;
            // Only counts and addresses are compared, with names and order ignored, so [a, b] and
            // [b, a] are the same.
            foreach (var link in links)
            {
                if (otherlinks.FirstOrDefault(o => o.Address == link.Address) == null) return false;
            }
            return true;
        }
        public string ToXml()
        {
            // An empty list serialises to null, which matches Create(string) turning null back
            // into null.
            if (Count == 0) return null;
            Exception e;
            return this.SerialiseXmlString<Links>(out e);
        }
    }
}
