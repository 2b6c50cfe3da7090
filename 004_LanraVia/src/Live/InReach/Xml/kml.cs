/*
 * Maps the KML feed onto classes for XmlSerializer. kml is the root and holds a document with
 * styles and one folder of placemarks; each placemark has name/value data entries and a point.
 * Every type is bound to the KML 2.2 namespace, so elements outside it are not matched. Property
 * names match element names exactly, including case, which is why many members are lower-case.
 * InReach reads only the folder's placemarks and their data entries; styles and points are parsed
 * but not used there.
 */
using System.Xml.Serialization;

namespace LanraVia.Live.InReach.Xml
{
    /// <summary>
    /// AnonymousType means the type gets no schema name of its own; it only describes the content
    /// of the element it is bound to.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocument
    {
        private string nameField;

        private kmlDocumentStyle[] styleField;

        private kmlDocumentFolder folderField;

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

        /// <summary>
        /// Each repeated Style element becomes one array entry, with no wrapper element around the
        /// group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Style")]
        public kmlDocumentStyle[] Style
        {
            get
            {
                return this.styleField;
            }
            set
            {
                this.styleField = value;
            }
        }

        /// <summary>
        /// Only a single Folder element is read. InReach reaches the placemarks through it, so a
        /// missing Folder makes its read fail into its catch.
        /// </summary>
        public kmlDocumentFolder Folder
        {
            get
            {
                return this.folderField;
            }
            set
            {
                this.folderField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentStyleLineStyle
    {
        private string colorField;

        private string colorModeField;

        /// <summary>
        /// A width outside 0 to 255 does not fit in a byte, so such a document fails to
        /// deserialize.
        /// </summary>
        private byte widthField;

        private bool labelVisibilityField;

        public string color
        {
            get
            {
                return this.colorField;
            }
            set
            {
                this.colorField = value;
            }
        }

        public string colorMode
        {
            get
            {
                return this.colorModeField;
            }
            set
            {
                this.colorModeField = value;
            }
        }

        public byte width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        /// <summary>
        /// Read from the separate KML extension namespace instead of the main KML one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.google.com/kml/ext/2.2")]
        public bool labelVisibility
        {
            get
            {
                return this.labelVisibilityField;
            }
            set
            {
                this.labelVisibilityField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentStyleIconStyle
    {
        private string colorField;

        private string colorModeField;

        private kmlDocumentStyleIconStyleIcon iconField;

        public string color
        {
            get
            {
                return this.colorField;
            }
            set
            {
                this.colorField = value;
            }
        }

        public string colorMode
        {
            get
            {
                return this.colorModeField;
            }
            set
            {
                this.colorModeField = value;
            }
        }

        public kmlDocumentStyleIconStyleIcon Icon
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
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentFolderPlacemarkPoint
    {
        /// <summary>
        /// Booleans follow XML Schema text, so the accepted values are true, false, 1 or 0.
        /// </summary>
        private bool extrudeField;

        private string altitudeModeField;

        private string coordinatesField;

        public bool extrude
        {
            get
            {
                return this.extrudeField;
            }
            set
            {
                this.extrudeField = value;
            }
        }

        public string altitudeMode
        {
            get
            {
                return this.altitudeModeField;
            }
            set
            {
                this.altitudeModeField = value;
            }
        }

        /// <summary>
        /// Coordinates stay an unparsed string; InReach takes latitude and longitude from the data
        /// entries instead.
        /// </summary>
        public string coordinates
        {
            get
            {
                return this.coordinatesField;
            }
            set
            {
                this.coordinatesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.opengis.net/kml/2.2", IsNullable = false)]
    public class kml
    {
        /// <summary>
        /// A missing Document element leaves this null, and InReach's access then fails into its
        /// catch.
        /// </summary>
        public kmlDocument Document { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentStyle
    {
        public kmlDocumentStyleIconStyle IconStyle { get; set; }

        public kmlDocumentStyleLineStyle LineStyle { get; set; }

        /// <summary>
        /// id comes from an attribute on the Style element, not from a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentStyleIconStyleIcon
    {
        public string href { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentFolder
    {
        public string name { get; set; }

        /// <summary>
        /// Placemarks repeat directly under the folder. With none, the array stays null, which
        /// InReach treats as no record.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Placemark")]
        public kmlDocumentFolderPlacemark[] Placemark { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentFolderPlacemark
    {
        public string name { get; set; }

        public string description { get; set; }

        /// <summary>
        /// ExtendedData is a wrapper element, and each Data child becomes one entry. A placemark
        /// without it keeps null and is passed over by InReach.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Data", IsNullable = false)]
        public kmlDocumentFolderPlacemarkData[] ExtendedData { get; set; }

        public kmlDocumentFolderPlacemarkPoint Point { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.opengis.net/kml/2.2")]
    public class kmlDocumentFolderPlacemarkData
    {
        /// <summary>
        /// value is read from a child element, while name comes from an attribute on the Data
        /// element.
        /// </summary>
        public string value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }
}
