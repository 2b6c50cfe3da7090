/*
 * Describes the XML reply of the GPSies search API for XmlSerializer: a root gpsies element with
 * the request URL, a result count and a list of tracks. Each track has its statistics, links and
 * optional waypoints. GPSies.ParseResult deserializes a reply into these types and reads each
 * track to build a track mark. The root and every type carry the GPSies namespace, so both the
 * element name and that namespace must match for a value to bind. Numeric properties must hold
 * valid numbers, or the whole reply fails to deserialize.
 */
using System;
using LanraVia.Db;
using LanraVia.Localization;
using System.Xml;
using System.Xml.Serialization;
using LanraVia.Geo;
using System.Net.Http;
using System.IO.Compression;
using Newtonsoft.Json;
using LanraVia.Db.Style;

namespace LanraVia.Portal
{
    namespace Xml
    {

        // HINWEIS: Der Code wurde unter Verwendung von "xsd, Version=4.6.1055.0" generiert.

        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.gpsies.com/api.do")]
        [System.Xml.Serialization.XmlRootAttribute("gpsies", Namespace = "http://www.gpsies.com/api.do", IsNullable = false)]
        public partial class gpsies
        {

            /// <summary>
            /// Request URL as reported in the reply.
            /// </summary>
            private string urlField;

            /// <summary>
            /// Result count as an int; a non-numeric value fails the whole deserialization.
            /// </summary>
            private int countSearchjobResultsField;

            /// <summary>
            /// Array of tracks that GPSies.ParseResult iterates directly. A reply without a tracks
            /// element leaves it null, and that parse then ends in its error path.
            /// </summary>
            private track[] tracksField;

            public string url
            {
                get
                {
                    return this.urlField;
                }
                set
                {
                    this.urlField = value;
                }
            }

            public int countSearchjobResults
            {
                get
                {
                    return this.countSearchjobResultsField;
                }
                set
                {
                    this.countSearchjobResultsField = value;
                }
            }

            /// <summary>
            /// XmlArrayItem makes this read a tracks wrapper element whose children are named
            /// track. For example,
            /// &lt;tracks&gt;&lt;track&gt;…&lt;/track&gt;&lt;track&gt;…&lt;/track&gt;&lt;/tracks&gt;
            /// gives two entries.
            /// </summary>
            [System.Xml.Serialization.XmlArrayItemAttribute("track", IsNullable = false)]
            public track[] tracks
            {
                get
                {
                    return this.tracksField;
                }
                set
                {
                    this.tracksField = value;
                }
            }
        }

        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.gpsies.com/api.do")]
        public partial class track
        {
            /// <summary>
            /// fileId is appended to UrlMap for the info link; for example, 12345 gives a link
            /// ending in fileId=12345.
            /// </summary>
            private uint fileIdField;

            /// <summary>
            /// byte limits fileType to the range 0–255; a larger value fails deserialization.
            /// </summary>
            private byte fileTypeField;

            /// <summary>
            /// title becomes the track mark's Name.
            /// </summary>
            private string titleField;

            /// <summary>
            /// description is copied into the mark's info text.
            /// </summary>
            private string descriptionField;

            private string trackTypeField;

            /// <summary>
            /// Start and end countries: the info text shows both, joined by '-', only when they
            /// differ.
            /// </summary>
            private string startPointCountryField;

            private string endPointCountryField;

            /// <summary>
            /// Length in meters, formatted by Units.ToStringDist for both Summary and the info
            /// text.
            /// </summary>
            private uint trackLengthMField;

            /// <summary>
            /// Point count shown after '#' in the info text.
            /// </summary>
            private uint countTrackpointsField;

            /// <summary>
            /// Altitudes are decimal and appear in the info text as min / max / difference in
            /// meters.
            /// </summary>
            private decimal altitudeMinHeightMField;

            private decimal altitudeMaxHeightMField;

            private decimal altitudeDifferenceMField;

            /// <summary>
            /// Ascent and descent are unsigned whole meters, so a negative or fractional value
            /// fails deserialization.
            /// </summary>
            private uint totalAscentMField;

            private uint totalDescentMField;

            /// <summary>
            /// Timestamps are kept as raw strings, so no date format is enforced at read time.
            /// </summary>
            private string creationTimeField;

            private string modificationTimeField;

            /// <summary>
            /// downloadLink becomes the mark's Source, which is the URL DownloadFullData fetches
            /// later.
            /// </summary>
            private string downloadLinkField;

            /// <summary>
            /// Optional: an External Info link is added to the info text only when this is
            /// non-empty.
            /// </summary>
            private string externalLinkField;

            /// <summary>
            /// Waypoints attached to the track, when the reply contains them.
            /// </summary>
            private wayPoint[] wayPointsField;

            public uint fileId
            {
                get
                {
                    return this.fileIdField;
                }
                set
                {
                    this.fileIdField = value;
                }
            }

            public byte fileType
            {
                get
                {
                    return this.fileTypeField;
                }
                set
                {
                    this.fileTypeField = value;
                }
            }

            public string title
            {
                get
                {
                    return this.titleField;
                }
                set
                {
                    this.titleField = value;
                }
            }

            public string description
            {
                get
                {
                    return this.descriptionField;
                }
                set
                {
                    this.descriptionField = value;
                }
            }

            public string trackType
            {
                get
                {
                    return this.trackTypeField;
                }
                set
                {
                    this.trackTypeField = value;
                }
            }

            public string startPointCountry
            {
                get
                {
                    return this.startPointCountryField;
                }
                set
                {
                    this.startPointCountryField = value;
                }
            }

            public string endPointCountry
            {
                get
                {
                    return this.endPointCountryField;
                }
                set
                {
                    this.endPointCountryField = value;
                }
            }

            public uint trackLengthM
            {
                get
                {
                    return this.trackLengthMField;
                }
                set
                {
                    this.trackLengthMField = value;
                }
            }

            public uint countTrackpoints
            {
                get
                {
                    return this.countTrackpointsField;
                }
                set
                {
                    this.countTrackpointsField = value;
                }
            }

            public decimal altitudeMinHeightM
            {
                get
                {
                    return this.altitudeMinHeightMField;
                }
                set
                {
                    this.altitudeMinHeightMField = value;
                }
            }

            public decimal altitudeMaxHeightM
            {
                get
                {
                    return this.altitudeMaxHeightMField;
                }
                set
                {
                    this.altitudeMaxHeightMField = value;
                }
            }

            public decimal altitudeDifferenceM
            {
                get
                {
                    return this.altitudeDifferenceMField;
                }
                set
                {
                    this.altitudeDifferenceMField = value;
                }
            }

            public uint totalAscentM
            {
                get
                {
                    return this.totalAscentMField;
                }
                set
                {
                    this.totalAscentMField = value;
                }
            }

            public uint totalDescentM
            {
                get
                {
                    return this.totalDescentMField;
                }
                set
                {
                    this.totalDescentMField = value;
                }
            }

            public string creationTime
            {
                get
                {
                    return this.creationTimeField;
                }
                set
                {
                    this.creationTimeField = value;
                }
            }

            public string modificationTime
            {
                get
                {
                    return this.modificationTimeField;
                }
                set
                {
                    this.modificationTimeField = value;
                }
            }

            public string downloadLink
            {
                get
                {
                    return this.downloadLinkField;
                }
                set
                {
                    this.downloadLinkField = value;
                }
            }

            public string externalLink
            {
                get
                {
                    return this.externalLinkField;
                }
                set
                {
                    this.externalLinkField = value;
                }
            }

            public wayPoint[] wayPoints
            {
                get
                {
                    return this.wayPointsField;
                }
                set
                {
                    this.wayPointsField = value;
                }
            }
        }

        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.gpsies.com/api.do")]
        public partial class wayPoint
        {

            /// <summary>
            /// Waypoint name, description and icon, kept as plain text.
            /// </summary>
            private string nameField;

            private string descriptionField;

            private string iconField;

            /// <summary>
            /// start and time are kept as strings without parsing.
            /// </summary>
            private string startField;

            private string timeField;

            /// <summary>
            /// Coordinates are decimal, so they keep the exact digits of the XML text.
            /// </summary>
            private decimal latField;

            private decimal lonField;

            public string name
            {
                get
                {
                    return this.nameField;
                }
                set
                {
                    this.nameField = value;
                }
            }

            public string description
            {
                get
                {
                    return this.descriptionField;
                }
                set
                {
                    this.descriptionField = value;
                }
            }

            public string icon
            {
                get
                {
                    return this.iconField;
                }
                set
                {
                    this.iconField = value;
                }
            }

            public string start
            {
                get
                {
                    return this.startField;
                }
                set
                {
                    this.startField = value;
                }
            }

            public string time
            {
                get
                {
                    return this.timeField;
                }
                set
                {
                    this.timeField = value;
                }
            }

            public decimal lat
            {
                get
                {
                    return this.latField;
                }
                set
                {
                    this.latField = value;
                }
            }

            public decimal lon
            {
                get
                {
                    return this.lonField;
                }
                set
                {
                    this.lonField = value;
                }
            }
        }
    }
} //xml
