/*
 * Queries two web services for hotels, tours, travel articles and several kinds of points of
 * interest inside the search area, and turns the JSON answers into waypoints. Search maps the
 * category key to an API action, builds the URL for the matching service, downloads it and passes
 * the text to one of four parsers. The nested classes are the JSON shapes those parsers
 * deserialize with Newtonsoft.Json. Every parser returns a SearchResults with one WaypointEx per
 * item, wrapped around a PoiMark whose Info holds HTML built from the item, and turns any
 * exception into ErrorMessage instead of throwing.
 */
using LanraVia.Db;
using LanraVia.Geo;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace LanraVia.Portal
{
    public class TourenfahrerDatabase : IOnlinePortal
    {
        /// <summary>
        /// Holds the single key "hotels", one of the Categories keys.
        /// </summary>
        public static List<string> DefaultCategories = new List<string>() { "hotels" };

        /// <summary>
        /// Member names equal the POI category keys, and Search finds those keys through nameof of
        /// these members. Values are compared with PoiGroup.id in ParsePois to pick the one group
        /// to read, and also feed the OriginalId built there.
        /// </summary>
        public enum PoiTypes { enduro = 277, museum = 219, paesse = 246, rennstrecke = 256, bikertreff = 0 }

        /// <summary>
        /// One article from the articles action; CenterLat and CenterLon place it on the map, and a
        /// non-empty File adds a link to targetUrl.
        /// </summary>
        public class ArticlesItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public int Year { get; set; }
            public string Issue { get; set; }
            public int Pagenum { get; set; }
            public string Subtitle { get; set; }
            public string Abstract { get; set; }
            public string Text { get; set; }
            public string Keyword { get; set; }
            public string File { get; set; }
            public string Image { get; set; }
            public string Price { get; set; }
            public int MagazineId { get; set; }
            public int TypeofarticleId { get; set; }
            public float CenterLat { get; set; }
            public float CenterLon { get; set; }
            public string targetUrl { get; set; }
        }


        /// <summary>
        /// One group from the pois action; only the group whose id equals the requested PoiTypes
        /// value is read.
        /// </summary>
        public class PoiGroup
        {
            public int id { get; set; }
            public string title { get; set; }
            public string icon { get; set; }
            public Pois[] pois { get; set; }
        }

        /// <summary>
        /// A POI can arrive with capitalized fields (Title, numeric Lat and Lon) or lower-case ones
        /// (title, text lat and lng); both sets are declared, and the getters pick whichever is
        /// filled.
        /// </summary>
        public class Pois
        {
            /// <summary>
            /// Falls back to title when Title is null or empty.
            /// </summary>
            public string GetTitle()
            {
                if (string.IsNullOrEmpty(Title))
                {
                    return title;
                }
                return Title;
            }

            /// <summary>
            /// A Lat of 0 counts as missing, and lat is parsed from its text with
            /// Units.StringToDouble instead; for example {"lat":"48.1"} leaves Lat at 0 and yields
            /// 48.1. A POI sent with a numeric Lat of exactly 0 is also read from lat. GetLon works
            /// the same way with Lon and lng.
            /// </summary>
            public double GetLat()
            {
                if (Lat == 0)
                {
                    return Units.StringToDouble(lat);
                }
                return Lat;
            }

            public double GetLon()
            {
                if (Lon == 0)
                {
                    return Units.StringToDouble(lng);
                }
                return Lon;
            }


            public int Id { get; set; }
            public string Title { get; set; }
            public float Lat { get; set; }
            public float Lon { get; set; }
            public string Description { get; set; }
            public string FurtherInformation { get; set; }
            public string Images { get; set; }
            public object Link { get; set; }
            public string Alt { get; set; }
            public int TypeofpoiId { get; set; }
            public string downloadUrl { get; set; }
            public string downloadCategoryUrl { get; set; }
            public string categoryTitle { get; set; }
            public string title { get; set; }
            public string lat { get; set; }
            public string lng { get; set; }
            public string image { get; set; }
            public string description { get; set; }
            public string url { get; set; }
        }



        /// <summary>
        /// Root of the hotel service answer; addresses are read only when status is "success".
        /// </summary>
        public class HotelsRootobject
        {
            public string status { get; set; }
            public double time { get; set; }
            public Address[] addresses { get; set; }
        }

        /// <summary>
        /// One hotel. lat, lng and uid arrive as text and are parsed in ParseHotels; the other
        /// fields read there go straight into the Info HTML.
        /// </summary>
        public class Address
        {
            public string uid { get; set; }
            public string pid { get; set; }
            public string title { get; set; }
            public string akey { get; set; }
            public string email { get; set; }
            public string phone { get; set; }
            public string fax { get; set; }
            public string mobile { get; set; }
            public string www { get; set; }
            public string address { get; set; }
            public string company { get; set; }
            public string city { get; set; }
            public string zip { get; set; }
            public string image { get; set; }
            public string gender { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string lng { get; set; }
            public string lat { get; set; }
            public string description { get; set; }
            public string equipment { get; set; }
            public string prices { get; set; }
            public string offers { get; set; }
            public string region { get; set; }
            public string country { get; set; }
            public string rating { get; set; }
            public string tstamp { get; set; }
            public string crdate { get; set; }
            public string cruser_id { get; set; }
            public string deleted { get; set; }
            public string hidden { get; set; }
            public string starttime { get; set; }
            public string endtime { get; set; }
            public string t3ver_oid { get; set; }
            public string t3ver_id { get; set; }
            public string t3ver_wsid { get; set; }
            public string t3ver_label { get; set; }
            public string t3ver_state { get; set; }
            public string t3ver_stage { get; set; }
            public string t3ver_count { get; set; }
            public string t3ver_tstamp { get; set; }
            public string t3ver_move_id { get; set; }
            public string sys_language_uid { get; set; }
            public string l10n_parent { get; set; }
            public string l10n_diffsource { get; set; }
            public string header_class { get; set; }
            public string booking_link { get; set; }
            public string addtext { get; set; }
            public string phone2 { get; set; }
            public string www2 { get; set; }
            public string facebook { get; set; }
            public string youtube { get; set; }
            public string targetUrl { get; set; }
        }

        /// <summary>
        /// One tour from the json action. ParseTours reads title, subtitle, kilometer, duration,
        /// short_description, highlights, tourLink, images, mainimage and the center coordinates;
        /// the other fields are deserialized but not used here.
        /// </summary>
        public class TourClass
        {
            public int id { get; set; }
            public string title { get; set; }
            public string subtitle { get; set; }
            public string short_description { get; set; }
            public string duration { get; set; }
            public int kilometer { get; set; }
            public string length { get; set; }
            public object link { get; set; }
            public string kml_file { get; set; }
            public string itn_file { get; set; }
            public object pdf_file { get; set; }
            public float center_lat { get; set; }
            public float center_lon { get; set; }
            public bool? buyable { get; set; }
            public string preview_image { get; set; }
            public string images { get; set; }
            public string highlights { get; set; }
            public int magazine_id { get; set; }
            public int year { get; set; }
            public int issue { get; set; }
            public object north { get; set; }
            public object south { get; set; }
            public object east { get; set; }
            public object west { get; set; }
            public int views { get; set; }
            public string article_id { get; set; }
            public int? package_id { get; set; }
            public int category_id { get; set; }
            public bool show_tour { get; set; }
            public DateTime modified { get; set; }
            public string package_title { get; set; }
            public string package_id_shop { get; set; }
            public string product_ids { get; set; }
            public string mainimage { get; set; }
            public string tourLink { get; set; }
            public Package package { get; set; }
        }

        /// <summary>
        /// Package data nested in TourClass; not read here.
        /// </summary>
        public class Package
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public int PackageIdShop { get; set; }
            public string ProductIds { get; set; }
            public object[] Tours { get; set; }
        }

        /// <summary>
        /// Service for the articles, pois and json actions; Search appends the bounding box, the
        /// action and an optional login.
        /// </summary>
        const string UrlApiPoisArticles = "https://www.tourenfahrer.de/motorrad-reisen/tour-datenbank/api/?key=YOUR_API_KEY";
        /// <summary>
        /// Separate hotel service, which takes the box as four named edge parameters.
        /// </summary>
        const string UrlApiHotels = "https://www.tourenfahrer-hotels.de/searchjson/?searchFormat=json";

        public string Description { get { return "Tourenfahrer Online Datenbank, Pois, Touren und Artikel"; } }

        /// <summary>
        /// Built anew on each read. "articles", "hotels" and "json" are passed on as keys, while
        /// the five POI keys equal the PoiTypes names and are all sent as the pois action.
        /// </summary>
        public List<Category> Categories => new List<Category>
        {
            new Category(){Key="articles",  Label="TF-Reiseartikel", Icon="tfdb75_article"  },
            new Category(){Key="hotels",  Label="TF-Partnerhotels", Icon="tfdb75_hotels"  },
            new Category(){Key="json",  Label="TF-Touren", Icon="tfdb75_tour"  },
            new Category(){Key="enduro",  Label="Endurostrecken", Icon="tfdb75_enduro" },
            new Category(){Key="museum",  Label="Motorradmuseen", Icon="tfdb75_motorrad-museen" },
            new Category(){Key="paesse",  Label="Pässe", Icon="tfdb75_paesse" },
            new Category(){Key="rennstrecke",  Label="Rennstrecken", Icon="tfdb75_rennstrecke" },
            new Category(){Key="bikertreff",  Label="Bikertreffs", Icon="tfdb75_bikertreffs" },
        };

        async Task<SearchResults> IOnlinePortal.Search(SearchJob thissearch)
        {
            var loc = thissearch.PointsInArea;

            var phrase = "";
            var key = thissearch.Key;

            // The five POI keys share the pois action: key becomes "pois" and phrase keeps the
            // original key, such as "museum", which ParsePois turns back into PoiTypes.museum.
            if (key == nameof(PoiTypes.enduro) ||
                key == nameof(PoiTypes.museum) ||
                key == nameof(PoiTypes.paesse) ||
                key == nameof(PoiTypes.rennstrecke) ||
                key == nameof(PoiTypes.bikertreff))
            {
                key = "pois";
                phrase = thissearch.Key;
            }

            var url = "";
            var login = "";
            if (key == "articles" || key == "pois" || key == "json")
            {
                // The box is sent as west, north, east, south. UserId is split on one tab into
                // name and password, and any other shape sends no login. The login goes only to
                // the download address, not into thissearch.Url.
                var param = string.Format("&bbox={0},{1},{2},{3}", Units.FormatDouble5US(loc.West), Units.FormatDouble5US(loc.North), Units.FormatDouble5US(loc.East), Units.FormatDouble5US(loc.South));

                url = UrlApiPoisArticles + param + "&action=" + key;

                if (!string.IsNullOrEmpty(thissearch.UserId))
                {
                    var v = thissearch.UserId.Split('\t');
                    if (v.Length == 2)
                    {
                        login += "&username=" + Uri.EscapeDataString(v[0]);
                        login += "&password=" + Uri.EscapeDataString(v[1]);
                    }
                }
            }
            else if (key == "hotels")
            {
                // For hotels, left and right are west and east, top and bottom are north and
                // south, and no login is sent.
                var param = string.Format("&bboxLeft={0}&bboxRight={1}&bboxTop={2}&bboxBottom={3}", Units.FormatDouble5US(loc.West), Units.FormatDouble5US(loc.East), Units.FormatDouble5US(loc.North), Units.FormatDouble5US(loc.South));

                url = UrlApiHotels + param;
            }

            // Only the escaped URL without login is kept in thissearch.Url.
            thissearch.Url = Uri.EscapeUriString(url);

            var res = await HelperWeb.DownloadAsyncResult(thissearch.Url + login, HelperWeb.eWhat.text);

            SearchResults result;
            if (res.IsOk)
            {
                // The parser follows the mapped key, so all POI keys go to ParsePois, together
                // with the original key kept in phrase.
                if (key == "articles")
                {
                    result = ParseArticles(res.ResultAsString);
                }
                else if (key == "pois")
                {
                    result = ParsePois(res.ResultAsString, phrase);
                }
                else if (key == "hotels")
                {
                    result = ParseHotels(res.ResultAsString);
                }
                else if (key == "json")
                {
                    result = ParseTours(res.ResultAsString);
                }
                else
                {
                    result = null;
                }
            }
            else
            {
                result = new SearchResults { ErrorMessage = res.ErrorMessage };
            }

            // Tag is copied back so the answer carries the job's Tag.
            result.Tag = thissearch.Tag;
            return result;
        }

        /// <summary>
        /// Reads an array of tours; each tour becomes a waypoint at its center coordinates.
        /// </summary>
        SearchResults ParseTours(string json)
        {
            var result = new SearchResults();
            result.Marks = new List<IMarkEx>();

            try
            {
                var jsonstr = json;
                // TypeNameHandling.None ignores type names in the payload, and
                // NullValueHandling.Ignore leaves a property at its default when the JSON value is
                // null, so a null kilometer stays 0 instead of failing.
                var settings = new Newtonsoft.Json.JsonSerializerSettings
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                };

                var data = Newtonsoft.Json.JsonConvert.DeserializeObject<TourClass[]>(jsonstr, settings);

                foreach (TourClass tourclass in data)
                {
                    var mark = new PoiMark
                    {
                        Name = tourclass.title,
                        Lat = tourclass.center_lat,
                        Lon = tourclass.center_lon
                    };

                    // Example: subtitle "A", title "B", kilometer 250 and duration "2 Tage" give
                    // "A-B<br>Länge 250 km, Dauer 2 Tage". Short description and highlights are
                    // then appended through HelperX.AddToString.
                    var info = tourclass.subtitle + "-" + tourclass.title + "<br>" + string.Format("Länge {0} km, Dauer {1}", tourclass.kilometer, tourclass.duration);
                    HelperX.AddToString(ref info, "<br><br>", tourclass.short_description);
                    HelperX.AddToString(ref info, "<br><br>", tourclass.highlights);

                    if (!string.IsNullOrEmpty(tourclass.tourLink))
                    {
                        info += "<br><br>" + HelperX.HtmlLink(tourclass.tourLink, "Download Tour", false);
                    }

                    // images lists file names separated by CR LF. With none, mainimage is shown as
                    // it is. Otherwise each name replaces "preview.jpg" in mainimage, so
                    // ".../t1/preview.jpg" with "a.jpg\r\nb.jpg" gives ".../t1/a.jpg" and
                    // ".../t1/b.jpg". When mainimage does not end in preview.jpg, no image is
                    // added.
                    var images = (tourclass.images ?? "").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (images.Length == 0)
                    {
                        if (!string.IsNullOrEmpty(tourclass.mainimage))
                        {
                            info += "<br><br><img src=\"" + tourclass.mainimage + "\" width=100%  />";
                        }
                    }
                    else if (tourclass.mainimage != null && tourclass.mainimage.EndsWith("preview.jpg"))
                    {
                        foreach (var path in images)
                        {
                            info += "<br><br><img src=\"" + tourclass.mainimage.Replace("preview.jpg", path) + "\" width=100% />";
                        }
                    }

                    mark.Info = info.ToHtml();

                    // The id comes from the hash of the center coordinate, so two tours with the
                    // same center get the same OriginalId.
                    var origid = mark.Coordinate.GetHashLong();
                    mark.OriginalId = origid;
                    var markex = new WaypointEx(mark, null, origid);
                    result.Marks.Add(markex);




                }
            }
            catch (Exception ex)
            {
                result.ErrorMessage = HelperX.CreateExeptionMessage(ex);
            }

            return result;
        }

        /// <summary>
        /// Reads the hotel answer. A status other than "success" gives an empty Marks list and no
        /// ErrorMessage.
        /// </summary>
        SearchResults ParseHotels(string json)
        {
            var result = new SearchResults();
            result.Marks = new List<IMarkEx>();

            try
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                };

                var data = Newtonsoft.Json.JsonConvert.DeserializeObject<HotelsRootobject>(json, settings);

                if (data.status == "success")
                {
                    foreach (Address address in data.addresses)
                    {
                        var mark = new PoiMark
                        {
                            Name = address.title,
                            Lat = Units.StringToDouble(address.lat),
                            Lon = Units.StringToDouble(address.lng)
                        };

                        // The address line reads "addtext, address, zip city"; every part is
                        // followed by its line breaks even when empty.
                        var info = address.title + "<br><br>" +
                            address.description + "<br><br>" +
                            address.equipment + "<br><br>" +
                            address.prices + "<br><br>" +
                            string.Format("{0}, {1}, {2} {3}", address.addtext, address.address, address.zip, address.city) + "<br>" +
                            address.phone + "<br>" +
                            address.email + "<br>";

                        if (!string.IsNullOrEmpty(address.www))
                        {
                            info += "<br>" + HelperX.HtmlLink(address.www, "Hotel webpage", false);
                        }
                        if (!string.IsNullOrEmpty(address.targetUrl))
                        {
                            info += "<br>" + HelperX.HtmlLink(address.targetUrl, "Hotel Info on Tourenfahrer webpage", false);
                        }
                        if (!string.IsNullOrEmpty(address.image))
                        {
                            info += "<br><br><img src=\"" + address.image + "\" width=100%  />";
                        }

                        mark.Info = info.ToHtml();

                        // uid is parsed as the id; when it is missing or not an integer, id stays
                        // 0.
                        int.TryParse(address.uid, out int id);
                        mark.OriginalId = id;

                        var markex = new WaypointEx(mark, null, id);
                        result.Marks.Add(markex);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrorMessage = HelperX.CreateExeptionMessage(ex);
            }

            return result;
        }

        /// <summary>
        /// key is the original POI category key, such as "paesse". The whole groups array is read,
        /// but marks come only from the group whose id equals that type's value. A key that does
        /// not parse ends in ErrorMessage.
        /// </summary>
        SearchResults ParsePois(string json, string key)
        {
            var result = new SearchResults();
            result.Marks = new List<IMarkEx>();

            try
            {
                if (!Enum.TryParse(key, out PoiTypes poitype))
                {
                    throw new Exception("unknown poitype: " + poitype);
                }

                var jsonstr = json;

                var settings = new Newtonsoft.Json.JsonSerializerSettings
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                };

                var data = Newtonsoft.Json.JsonConvert.DeserializeObject<PoiGroup[]>(jsonstr, settings);

                foreach (PoiGroup poigroup in data)
                {
                    if (poigroup.id == (int)poitype)
                    {
                        // GetTitle, GetLat and GetLon pick whichever field spelling the POI was
                        // sent with; IdCat keeps the group id.
                        foreach (Pois pois in poigroup.pois)
                        {
                            var mark = new PoiMark
                            {
                                Name = pois.GetTitle(),
                                Lat = pois.GetLat(),
                                Lon = pois.GetLon(),
                                IdCat = poigroup.id
                            };

                            // Info starts with the group title; both description spellings and
                            // FurtherInformation are appended through AddToString.
                            var info = poigroup.title;
                            HelperX.AddToString(ref info, "<br>", pois.Description);
                            HelperX.AddToString(ref info, "<br>", pois.description);
                            HelperX.AddToString(ref info, "<br>", pois.FurtherInformation);

                            if (!string.IsNullOrEmpty(pois.url))
                            {
                                info += "<br><br>" + HelperX.HtmlLink(pois.url, "Original url", false);
                            }
                            if (!string.IsNullOrEmpty(pois.image))
                            {
                                info += "<br><br><img src=\"" + pois.image + "\" width=100% />";
                            }

                            mark.Info = info.ToHtml();

                            // Combines type value, POI id and coordinate hash: a museum POI (219)
                            // with Id 5 gives 219000005 plus the hash of its coordinate.
                            var origid = (int)poitype * 1000000 + pois.Id + mark.Coordinate.GetHashLong();
                            mark.OriginalId = origid;
                            var markex = new WaypointEx(mark, null, origid);
                            result.Marks.Add(markex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrorMessage = HelperX.CreateExeptionMessage(ex);
            }

            return result;
        }

        /// <summary>
        /// Reads the article array; each article becomes a waypoint at its center, with its Id used
        /// as OriginalId and as the WaypointEx id.
        /// </summary>
        SearchResults ParseArticles(string json)
        {
            var result = new SearchResults();
            result.Marks = new List<IMarkEx>();

            try
            {
                var jsonstr = json;

                var settings = new Newtonsoft.Json.JsonSerializerSettings
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                };

                var data = Newtonsoft.Json.JsonConvert.DeserializeObject<ArticlesItem[]>(jsonstr, settings);

                foreach (ArticlesItem item in data)
                {
                    var mark = new PoiMark
                    {
                        Name = item.Title,
                        Lat = item.CenterLat,
                        Lon = item.CenterLon,
                        OriginalId = item.Id
                    };

                    var info = "<b>" + item.Title + "</b><br>";
                    if (!string.IsNullOrEmpty(item.Subtitle))
                    {
                        info += item.Subtitle + "<br>";
                    }
                    // Year and Issue are joined with a dash, so Year 12 and Issue "3" give "12-3".
                    info += item.Year.ToString() + "-" + item.Issue + "<br><br>";
                    info += item.Abstract + "<br><br>" + item.Text;

                    // A non-empty File only enables the link; the link itself points to targetUrl.
                    if (!string.IsNullOrEmpty(item.File))
                    {
                        info += "<br><br>" + HelperX.HtmlLink(item.targetUrl, "Download Artikel-PDF", false);
                    }
                    if (!string.IsNullOrEmpty(item.Image))
                    {
                        info += "<br><br><img src=\"" + item.Image + "\" width=100% />";
                    }


                    mark.Info = info.ToHtml();

                    var markex = new WaypointEx(mark, null, item.Id);
                    result.Marks.Add(markex);
                }
            }
            catch (Exception ex)
            {
                result.ErrorMessage = HelperX.CreateExeptionMessage(ex);
            }

            return result;
        }





    }
}
