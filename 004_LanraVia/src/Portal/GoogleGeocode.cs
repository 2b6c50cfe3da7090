/*
 * Maps an XML place record, with its nested admin code, alternate names, time zone and bounding
 * box, onto plain properties for XmlSerializer. It also runs two Google searches that follow one
 * pattern. Each search builds a request URL from the SearchJob (phrase, center, radius, UI
 * language), escapes it, downloads it as text and hands the body to Google.Helper.ParseResult. It
 * then copies the job's Tag onto the result so the caller can match replies to requests. A failed
 * download yields a result that holds only the download's error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Portal.Google;

namespace LanraVia.Portal
{
    using System.Xml.Serialization;

    /// <summary>
    /// Holds one place record read by XmlSerializer. Each property binds to the child element of
    /// the same name, so renaming a property breaks the mapping.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class geonamesGeoname
    {
        private string toponymNameField;

        private string nameField;

        /// <summary>
        /// lat, lng and score are decimal, so their element text must be a plain invariant-culture
        /// number or the whole deserialization throws.
        /// </summary>
        private decimal latField;

        private decimal lngField;

        /// <summary>
        /// uint, so a negative or fractional id fails deserialization.
        /// </summary>
        private uint geonameIdField;

        private string countryCodeField;

        private string countryNameField;

        private string fclField;

        private string fcodeField;

        private string fclNameField;

        private string fcodeNameField;

        /// <summary>
        /// Population and elevation stay strings, so an empty element reads without a number-format
        /// error. Any reader has to parse them itself.
        /// </summary>
        private string populationField;

        private string asciiNameField;

        private string alternateNamesField;

        private string elevationField;

        private string continentCodeField;

        /// <summary>
        /// Complex child whose element text goes to Value and whose ISO3166-2 attribute goes to
        /// ISO31662.
        /// </summary>
        private geonamesGeonameAdminCode1 adminCode1Field;

        private string adminName1Field;

        /// <summary>
        /// Declared as object rather than string, so a reader has to inspect the runtime type
        /// before using these values.
        /// </summary>
        private object adminCode2Field;

        private object adminName2Field;

        /// <summary>
        /// Filled from repeated alternateName elements, as set up by the attribute on the property
        /// below.
        /// </summary>
        private geonamesGeonameAlternateName[] alternateNameField;

        private geonamesGeonameTimezone timezoneField;

        private geonamesGeonameBbox bboxField;

        private decimal scoreField;

        public string toponymName
        {
            get
            {
                return this.toponymNameField;
            }
            set
            {
                this.toponymNameField = value;
            }
        }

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

        public decimal lng
        {
            get
            {
                return this.lngField;
            }
            set
            {
                this.lngField = value;
            }
        }

        public uint geonameId
        {
            get
            {
                return this.geonameIdField;
            }
            set
            {
                this.geonameIdField = value;
            }
        }

        public string countryCode
        {
            get
            {
                return this.countryCodeField;
            }
            set
            {
                this.countryCodeField = value;
            }
        }

        public string countryName
        {
            get
            {
                return this.countryNameField;
            }
            set
            {
                this.countryNameField = value;
            }
        }

        public string fcl
        {
            get
            {
                return this.fclField;
            }
            set
            {
                this.fclField = value;
            }
        }

        public string fcode
        {
            get
            {
                return this.fcodeField;
            }
            set
            {
                this.fcodeField = value;
            }
        }

        public string fclName
        {
            get
            {
                return this.fclNameField;
            }
            set
            {
                this.fclNameField = value;
            }
        }

        public string fcodeName
        {
            get
            {
                return this.fcodeNameField;
            }
            set
            {
                this.fcodeNameField = value;
            }
        }

        public string population
        {
            get
            {
                return this.populationField;
            }
            set
            {
                this.populationField = value;
            }
        }

        public string asciiName
        {
            get
            {
                return this.asciiNameField;
            }
            set
            {
                this.asciiNameField = value;
            }
        }

        public string alternateNames
        {
            get
            {
                return this.alternateNamesField;
            }
            set
            {
                this.alternateNamesField = value;
            }
        }

        public string elevation
        {
            get
            {
                return this.elevationField;
            }
            set
            {
                this.elevationField = value;
            }
        }

        public string continentCode
        {
            get
            {
                return this.continentCodeField;
            }
            set
            {
                this.continentCodeField = value;
            }
        }

        public geonamesGeonameAdminCode1 adminCode1
        {
            get
            {
                return this.adminCode1Field;
            }
            set
            {
                this.adminCode1Field = value;
            }
        }

        public string adminName1
        {
            get
            {
                return this.adminName1Field;
            }
            set
            {
                this.adminName1Field = value;
            }
        }

        public object adminCode2
        {
            get
            {
                return this.adminCode2Field;
            }
            set
            {
                this.adminCode2Field = value;
            }
        }

        public object adminName2
        {
            get
            {
                return this.adminName2Field;
            }
            set
            {
                this.adminName2Field = value;
            }
        }

        /// <summary>
        /// XmlElement on an array makes each alternateName element directly under the record one
        /// array item, with no wrapper element. For example, three such elements give an array of
        /// length 3.
        /// </summary>
        [XmlElementAttribute("alternateName")]
        public geonamesGeonameAlternateName[] alternateName
        {
            get
            {
                return this.alternateNameField;
            }
            set
            {
                this.alternateNameField = value;
            }
        }

        public geonamesGeonameTimezone timezone
        {
            get
            {
                return this.timezoneField;
            }
            set
            {
                this.timezoneField = value;
            }
        }

        public geonamesGeonameBbox bbox
        {
            get
            {
                return this.bboxField;
            }
            set
            {
                this.bboxField = value;
            }
        }

        public decimal score
        {
            get
            {
                return this.scoreField;
            }
            set
            {
                this.scoreField = value;
            }
        }
    }

    /// <summary>
    /// Element whose text is the code and whose ISO3166-2 attribute carries a second code. The
    /// attribute name is given explicitly because the hyphen cannot appear in the C# property name.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class geonamesGeonameAdminCode1
    {
        private string iSO31662Field;

        private string valueField;

        [XmlAttributeAttribute("ISO3166-2")]
        public string ISO31662
        {
            get
            {
                return this.iSO31662Field;
            }
            set
            {
                this.iSO31662Field = value;
            }
        }

        /// <summary>
        /// XmlText binds the element's inner text. For example, &lt;adminCode1
        /// ISO3166-2="BY"&gt;02&lt;/adminCode1&gt; gives Value "02" and ISO31662 "BY".
        /// </summary>
        [XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// One alternate name: the lang attribute plus the name itself as element text.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class geonamesGeonameAlternateName
    {
        private string langField;

        private string valueField;

        [XmlAttributeAttribute()]
        public string lang
        {
            get
            {
                return this.langField;
            }
            set
            {
                this.langField = value;
            }
        }

        [XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Time zone element: the two offsets are decimal attributes and the zone identifier is the
    /// text content.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class geonamesGeonameTimezone
    {
        private decimal dstOffsetField;

        private decimal gmtOffsetField;

        private string valueField;

        [XmlAttributeAttribute()]
        public decimal dstOffset
        {
            get
            {
                return this.dstOffsetField;
            }
            set
            {
                this.dstOffsetField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal gmtOffset
        {
            get
            {
                return this.gmtOffsetField;
            }
            set
            {
                this.gmtOffsetField = value;
            }
        }

        [XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Bounding box of the place as four decimal child elements.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class geonamesGeonameBbox
    {
        private decimal westField;

        private decimal northField;

        private decimal eastField;

        private decimal southField;

        public decimal west
        {
            get
            {
                return this.westField;
            }
            set
            {
                this.westField = value;
            }
        }

        public decimal north
        {
            get
            {
                return this.northField;
            }
            set
            {
                this.northField = value;
            }
        }

        public decimal east
        {
            get
            {
                return this.eastField;
            }
            set
            {
                this.eastField = value;
            }
        }

        public decimal south
        {
            get
            {
                return this.southField;
            }
            set
            {
                this.southField = value;
            }
        }
    }


    //REST:
    internal class GoogleGeocode : IOnlinePortal
    {
        public string Description
        {
            get { return "Online Google geocoding";}
        }

        /// <summary>
        /// Geocoding has no categories. One empty list is created per instance and returned on
        /// every read, so anything added to it persists.
        /// </summary>
        public List<Category> Categories { get; } =new List<Category>();

        /// <summary>
        /// Geocodes search.Phrase. The rest of the URL is escaped once before the download, and the
        /// phrase, escaped as a data string, is appended after it.
        /// </summary>
        public async Task<SearchResults> Search(SearchJob search)
        {
            // https://developers.google.com/maps/documentation/geocoding/intro
            var url = $"https://maps.google.com/maps/api/geocode/json?language={Localization.AppResources.ResourceLanguage}&key=YOUR_GOOGLE_API_KEY";

            //search area?
            if (search.Radius_meter > 0 && Geo.Coordinate.IsCoordinateOk(search.Center))
            {
                var area = new Geo.LocationArea(search.Center, search.Radius_meter);
                // Adds a bounds box built from the center and radius, written as
                // south,west|north,east via FormatDouble5US. When the radius is zero or the center
                // is not valid, this is skipped and the search runs without bounds.
                url += $"&bounds={area.South.FormatDouble5US()},{area.West.FormatDouble5US()}|{area.North.FormatDouble5US()},{area.East.FormatDouble5US()}";
            }

            // EscapeUriString escapes the assembled URL, while & and = that separate parameters
            // stay as they are. The phrase is escaped on its own, so & or # in it become %26 and %23.
            var resultweb = await HelperWeb.DownloadAsyncResult(System.Uri.EscapeUriString(url) + "&address=" + System.Uri.EscapeDataString(search.Phrase ?? ""), HelperWeb.eWhat.text);

            SearchResults res;
            if (resultweb.IsOk)
                res = Google.Helper.ParseResult(resultweb.ResultAsString, search);
            else
            {
                // The error result has no marks. The Tag is still set below so the caller can
                // route it.
                res = new SearchResults() { ErrorMessage = resultweb.ErrorMessage };
            }
            
            res.Tag = search.Tag;
            return res;
        }
    }

    internal class GooglePlaces : IOnlinePortal
    {
        public string Description
        {
            get { return "Online Google places, pois"; }
        }

        /// <summary>
        /// Expression body: a new two-entry list is built on each read. These keys are the ones
        /// BuildKeyType maps to place types.
        /// </summary>
        public List<Category> Categories => new List<Category>()
        {
            new Category() {Key = "100", Label = "Accomodation"},
            new Category() {Key = "110", Label = "Camping"},
        };

        public async Task<SearchResults> Search(SearchJob thissearch)
        {

            // A nearby search needs both a center and a radius. Without them it returns the
            // no-area message at once and makes no request.
            if (thissearch.Radius_meter == 0 || !Geo.Coordinate.IsCoordinateOk(thissearch.Center)) 
            {
                return new SearchResults() { ErrorMessage = Localization.AppResources.SarchErrorNoArea };
            }

            // Placeholders: {0} is the filter string from BuildKeyType, which already starts with
            // '&'. {1} and {2} are the center, {3} the radius in whole meters, {4} the language
            // and {5} the key.
            string _GooglePlacesRest = "https://maps.googleapis.com/maps/api/place/nearbysearch/json?{0}&location={1},{2}&radius={3}&language={4}&key={5}";

            var key = BuildKeyType(thissearch.Key,thissearch.Phrase);

            // The radius is formatted with "0", so for example 1500.6 m is sent as 1501.
            string url = string.Format(_GooglePlacesRest, key,
                thissearch.Center.Latitude.FormatDouble5US(), thissearch.Center.Longitude.FormatDouble5US(),
                thissearch.Radius_meter.ToString("0"),
                Localization.AppResources.ResourceLanguage, 
                "YOUR_GOOGLE_API_KEY");

            var resultweb = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.text);

            SearchResults results;
            if (resultweb.IsOk)
                results = Google.Helper.ParseResult(resultweb.ResultAsString, thissearch);
            else
            {
                results = new SearchResults() { ErrorMessage = resultweb.ErrorMessage };
            }


            // Only reached when marks are present, so sorting and icon loading are skipped for
            // empty or failed results.
            if (results.HasResult)
            {
                // Sorts by each mark's Source text in descending order and keeps the first
                // MaxResults. For example, 25 results with MaxResults 20 leaves 20.
                var sort = results.Marks.OrderByDescending(m => m.Mark.Source).Take(thissearch.MaxResults);
                results.Marks = sort.ToList();

                //check icons
                foreach (var exMark in results.Marks)
                {
                    // Icons given as web URLs are fetched by LoadWebIconAsBase64 and stored inline
                    // as base64, one awaited download after another. Flagstyle is set to 1 only on
                    // those marks.
                    var style = exMark.Mark as IMarkStyle;
                    if (style.Symbol.IsWebUrl())
                    {
                        await LanraVia.Db.Style.MarkStyleFactory<string>.LoadWebIconAsBase64(style);
                        style.Flagstyle = 1;
                    }
                }
            }

            results.Tag = thissearch.Tag;
            return results;
        }


        /// <summary>
        /// Turns a category key and phrase into the query filter. Key "100" gives
        /// "&amp;type=lodging", "110" gives "&amp;type=campground", and any other key adds nothing.
        /// A non-empty phrase appends "&amp;keyword=" plus the trimmed phrase escaped as a data string, so key "110" with "
        /// lake " gives "&amp;type=campground&amp;keyword=lake". An unknown key with an empty
        /// phrase gives "", which leaves the URL's first parameter empty.
        /// </summary>
        string BuildKeyType(string key, string phrase)
        {
            // https://developers.google.com/places/supported_types
            string s = "";
            switch (key)
            {
                case "100":
                    s = "&type=lodging";
                    break;
                case "110":
                    s = "&type=campground";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(phrase))
            {
                s += "&keyword=" + System.Uri.EscapeDataString(phrase.Trim());
            }

            return s;
        }
    }
}
