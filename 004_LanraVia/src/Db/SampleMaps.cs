/*
 * Seeds a map database with a fixed catalogue of tile-map entries grouped into named categories,
 * choosing what to do from the view model's Name. A call for the personal-data database only
 * records, in a shared static flag, whether that database already holds certain categories. A call
 * for the sample database then uses that flag and its own map count to decide whether to insert
 * the catalogue. The two calls must come in that order, because the flag stays false until the
 * personal-data call sets it. When seeding runs, category ids are looked up or created first, and
 * each MapItem is then saved against its category id.
 */
using System;
using System.Collections.Generic;

namespace LanraVia.Db
{
    /// <summary>
    /// Holds only static members, so the single flag is shared by every call in the process,
    /// whichever view model is passed.
    /// </summary>
    public class SampleMaps
    {
        static public void AddNewSampleMaps(ViewModel vm)
        {
            


        }
        
        /// <summary>
        /// Written only by the personal-data branch of AddSampleMaps. Until that branch runs it
        /// holds the bool default of false, which leaves the sample-database branch free to seed.
        /// </summary>
        static bool SampleTablesExistInMyData{get;set;}
        /// <summary>
        /// Returns true when the view model's map categories include "bing", "osm" or "google". An
        /// empty category list gives false.
        /// </summary>
        static bool CheckSampleTablesExist(ViewModel vm)
        {
            // Only categories of the Map data type are read, so a category with one of these names
            // under another type does not count.
            List<string> Categories = vm.GetCategoriesNames(EnumsConsts.eDatatypes.Map);
            // List.Contains uses case-sensitive string equality here, so only these exact
            // lowercase spellings match.
            if (Categories.Contains("bing") || Categories.Contains("osm") || Categories.Contains("google")) return true;
            return false;
        }

        /// <summary>
        /// Acts on the view model's Name: the personal-data database only refreshes the flag, the
        /// sample database may be seeded, and any other name falls through both checks and does
        /// nothing.
        /// </summary>
        static public void AddSampleMaps(ViewModel vm)
        {
            if (vm.Name == Localization.AppResources.DbMyData)
            {
                // The flag is overwritten on every personal-data call, so the most recent check
                // decides the next sample-database call.
                SampleTablesExistInMyData = CheckSampleTablesExist(vm);
                // Returning here means the personal-data database itself is never seeded by this
                // method.
                return;
            }

            // All three conditions must hold. For example, if the personal-data database already
            // has an "osm" category, the flag is true and seeding is skipped even when the sample
            // database is empty. A sample database that already has any map is left as it is.
            if ((vm.Name == Localization.AppResources.DbSampleMaps) && (!SampleTablesExistInMyData) && vm.CountMaps == 0)  // only if sample Db
            {
                // The platform check chooses which first block of entries is saved. It also sets
                // the Mapnik entry's Visible to !isWP, so on WP8 the road entry below is the one
                // marked visible, and on other platforms the Mapnik entry is.
                bool isWP = (PlatformDependant.OS_Platform == PlatformDependant.OS._WP8);
                if (isWP)
                {
                    // These four entries carry a Source value instead of a Url, and only the road
                    // entry sets Visible.
                    int idCatMs = vm.GetOrCreateCategorieId("Microsoft", EnumsConsts.eDatatypes.Map);
                    vm.SaveMap(new MapItem() { IdCat = idCatMs, Name = "MS "+ Localization.AppResources.MapCartographicModeRoad, Source = "microsoftmap_style_1", Visible = true });
                    vm.SaveMap(new MapItem() { IdCat = idCatMs, Name = "MS " +  Localization.AppResources.MapCartographicModeAerial, Source = "microsoftmap_style_2" });
                    vm.SaveMap(new MapItem() { IdCat = idCatMs, Name = "MS " + Localization.AppResources.MapCartographicModeAerial + " " + Localization.AppResources.MapCartographicModeRoad, Source = "microsoftmap_style_3" });
                    vm.SaveMap(new MapItem() { IdCat = idCatMs, Name = "MS " + Localization.AppResources.MapCartographicModeTerrain, Source = "microsoftmap_style_4" });
                }
                else
                {
                    // Non-WP8 platforms get three entries built from URL templates instead.
                    int idCatBing = vm.GetOrCreateCategorieId("Bing", EnumsConsts.eDatatypes.Map);
                    // This transparent overlay uses Layer 10, as do the four weather entries.
                    // Every template in this catalogue with a {3} slot is paired with a Params
                    // list, such as "0,1,2,3" here or "a,b,c" further down. Templates without {3}
                    // have no Params.
                    vm.SaveMap(new MapItem() { IdCat = idCatBing, Layer = 10, Name = "Bing " + Localization.AppResources.MapDisplayTraffic, Flags=MapItem.TileFlags.Transparency, Url = "http://t{3}.tiles.virtualearth.net/tiles/dp/content?p=tf&a={4}", Info = "(c) www.bing.com", Params = "0,1,2,3" });
                    // HelperX.IsGerman chooses between two templates that differ only in mkt=de
                    // versus mkt=en. A German setting gives the mkt=de variant. The Sat entry on
                    // the next line follows the same pattern.
                    vm.SaveMap(new MapItem() { IdCat = idCatBing, Layer = 0, Name = "Bing Hybrid", Url = HelperX.IsGerman?"http://ak.dynamic.t{3}.tiles.virtualearth.net/comp/ch/{4}?mkt=de&it=A,G,L,LA&shading=hill&og=123&n=z":"http://ak.dynamic.t{3}.tiles.virtualearth.net/comp/ch/{4}?mkt=en&it=A,G,L,LA&shading=hill&og=123&n=z", Info = "(c) www.bing.com", Params = "0,1,2,3" });
                    vm.SaveMap(new MapItem() { IdCat = idCatBing, Layer = 0, Name = "Bing Sat", Url = HelperX.IsGerman ? "http://ak.dynamic.t{3}.tiles.virtualearth.net/comp/ch/{4}?mkt=de&it=A&shading=hill&og=123&n=z" : "http://ak.dynamic.t{3}.tiles.virtualearth.net/comp/ch/{4}?mkt=en&it=A&shading=hill&og=123&n=z", Info = "(c) www.bing.com", Params = "0,1,2,3" });

                }

                // Shared categories are resolved up front so that each later SaveMap has an id to
                // reference. The Austria category is resolved separately, just before its own
                // entries.
                int idCatOSM = vm.GetOrCreateCategorieId("OSM", EnumsConsts.eDatatypes.Map);
                int idCatWeather = vm.GetOrCreateCategorieId("Weather", EnumsConsts.eDatatypes.Map);
                int idCatGoogle = vm.GetOrCreateCategorieId("Google", EnumsConsts.eDatatypes.Map);
                int idCatLabels = vm.GetOrCreateCategorieId("Labels", EnumsConsts.eDatatypes.Map);
                int idCatMisc = vm.GetOrCreateCategorieId("Misc", EnumsConsts.eDatatypes.Map);
                int idCatVectorTiles = vm.GetOrCreateCategorieId("Vector tiles", EnumsConsts.eDatatypes.Map);
                int idCatAmerica= vm.GetOrCreateCategorieId("America", EnumsConsts.eDatatypes.Map);
                int idCatTopo = vm.GetOrCreateCategorieId("Topo", EnumsConsts.eDatatypes.Map);

                //----------  America ----------
                vm.SaveMap(new MapItem() { IdCat = idCatAmerica, Name = "USGS National Map",  Url = "https://basemap.nationalmap.gov/arcgis/rest/services/USGSTopo/MapServer/tile/{0}/{2}/{1}", MinZoomLevel = 2, MaxZoomLevel = 15, Info = "(c) www.usgs.gov", AreaNorth = 70.0, AreaWest = -170.0, AreaSouth = 23.0, AreaEast = -50.0 });

                // The area bounds confine an entry to a box, here AreaSouth 23 to AreaNorth 70 and
                // AreaWest -170 to AreaEast -50. This box and the 2 to 15 zoom range are repeated
                // on all three America entries.
                vm.SaveMap(new MapItem() { IdCat = idCatAmerica, Name = "US/Canada Topo 7.5'", Url = "https://caltopo.s3.amazonaws.com/topo/{0}/{1}/{2}.png", MinZoomLevel = 2, MaxZoomLevel = 15, Info = "(c) www.caltopo.com, USGS 7.5' topo maps of the US and Canada", AreaNorth = 70.0, AreaWest = -170.0, AreaSouth = 23.0, AreaEast = -50.0 });
                vm.SaveMap(new MapItem() { IdCat = idCatAmerica, Name = "US FSTopo 2013", Url = "https://ctusfs.s3.amazonaws.com/fstopo/{0}/{1}/{2}.png", MinZoomLevel = 2, MaxZoomLevel = 15, Info = "(c) www.caltopo.com, FSTopo 2013 maps of the US", AreaNorth = 70.0, AreaWest = -170.0, AreaSouth = 23.0, AreaEast = -50.0 });

                //----------  Misc ----------
                vm.SaveMap(new MapItem() { IdCat = idCatMisc, Name = "World Shaded Relief", Url = "http://server.arcgisonline.com/ArcGIS/rest/services/World_Shaded_Relief/MapServer/tile/{0}/{2}/{1}.jpg", MinZoomLevel = 0, MaxZoomLevel = 12, Info = "(c) Esri, www.arcgisonline.com" });
                // Entries that set no MinZoomLevel, MaxZoomLevel or Area values leave those
                // MapItem properties as the type initialises them.
                vm.SaveMap(new MapItem() { IdCat = idCatMisc, Name = "Stamen Watercolor", Url = "http://tile.stamen.com/watercolor/{0}/{1}/{2}.png", Info = "(c) www.stamen.com" });
                vm.SaveMap(new MapItem() { IdCat = idCatMisc, Name = "Stamen Toner", Url = "http://tile.stamen.com/toner/{0}/{1}/{2}.png", Info = "(c) www.stamen.com" });

                //----------  OSM ----------
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Visible = !isWP, Name = "OpenStreetMap 'Mapnik'", Url = "http://{3}.tile.openstreetmap.org/{0}/{1}/{2}.png", Info = "(c) www.openstreetmap.org", Params = "a,b,c" });
                // Placeholder order varies between templates. Most use {0}/{1}/{2}, while the
                // America USGS entry, the shaded-relief entry and the Austria and Topo entries use
                // {0}/{2}/{1}, so keep each order exactly as written when editing.
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "OpenStreetMap 'Deutscher Stil'", Url = "http://{3}.tile.openstreetmap.de/tiles/osmde/{0}/{1}/{2}.png", Info = "(c) www.openstreetmap.org", Params = "a,b,c" });
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "OpenTopoMap", Url = "http://{3}.tile.opentopomap.org/{0}/{1}/{2}.png", Info = "(c) www.opentopomap.org", Params = "a,b,c" });
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "OpenCycleMap Free", Url = "http://{3}.tile.opencyclemap.org/cycle/{0}/{1}/{2}.png", Info = "(c) www.opencyclemap.org", Params="a,b,c" });
                // This Info is plain text joined with Environment.NewLine. Every Info that calls
                // HelperX.HtmlLink is instead wrapped in <html> and </html>.
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "OpenCycleMap Payed", Url = "https://tile.thunderforest.com/cycle/{0}/{1}/{2}.png?apikey=YOUR_KEY_HERE", Info = "Apply for you key here:  http://www.thunderforest.com/pricing/"+ Environment.NewLine + "then enter the key in Url on the Map-tab replacing 'YOUR_KEY_HERE' " });
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "OSM Humanitarian", Url = "http://tile-{3}.openstreetmap.fr/hot/{0}/{1}/{2}.png", Info = "(c) www.opentopomap.org", Params = "a,b,c" });
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "OSM Hike & Bike", Info = "(c) www.hikebikemap.de", Url = "http://toolserver.org/tiles/hikebike/{0}/{1}/{2}.png" });
                // This entry and the next share the zoom range 1 to 18 and the same box, 30 to 65
                // on the north-south bounds and -10 to 20 on the west-east bounds.
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "Wanderreitkarte Abo", Info = "<html>Um die sehr schöne und informative Wanderreitkarte zu nutzen, müssen Sie zuerst ein Abonemment abschliessen und die Ticket-Nr. in der Url eintragen.\nBitte besuchen Sie die Website von Wanderreitkarte für weitere Information zur Karte und zum Abo:\n\n"+ HelperX.HtmlLink("http://www.wanderreitkarte.de")+"\n</html>", Url = "http://abo.wanderreitkarte.de/{0}/{1}/{2}.png/ticket/MY_TICKET_NO", MinZoomLevel = 1, MaxZoomLevel = 18, AreaNorth = 65.0, AreaWest = -10.0, AreaSouth = 30.0, AreaEast = 20.0 });
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "Wanderreitkarte Free", Info = "<html>Dies ist die freie Wanderreitkarte mit Beschrankungen beim Download\nBitte besuchen Sie die Website von Wanderreitkarte für weitere Information zur Karte und zum Abo:\n\n" + HelperX.HtmlLink("http://www.wanderreitkarte.de") + "\n</html>", Url = "http://topo.wanderreitkarte.de/topo/{0}/{1}/{2}.png", MinZoomLevel = 1, MaxZoomLevel = 18, AreaNorth = 65.0, AreaWest = -10.0, AreaSouth = 30.0, AreaEast = 20.0 });
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "ÖPNV Karte", Info = "<html>(c) "+ HelperX.HtmlLink("http://öpnvkarte.de/")+ "\n</html>", Url = "http://tile.memomaps.de/tilegen/{0}/{1}/{2}.png" });
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Name = "Mapy.cz 'Basemap/Zakladni'", Url = "https://mapserver.mapy.cz/base-m/{0}-{1}-{2}", Info = "(c) Mapy.cz, OpenStreetMap.com" });

                //----------  Vector Tiles ----------
                vm.SaveMap(new MapItem() { IdCat = idCatVectorTiles, Name = "Mapbox streets v4 vectortiles", Url = "https://a.tiles.mapbox.com/v4/mapbox.mapbox-streets-v7/{0}/{1}/{2}.mvt?access_token=YOUR_MAPBOX_ACCESS_TOKEN", MinZoomLevel = 1, MaxZoomLevel = 19 });
                // Both web vector-tile entries request .mvt files with zoom 1 to 19. The next
                // entry's Url is a local file path rather than a web template, and it carries its
                // own area box.
                vm.SaveMap(new MapItem() { IdCat = idCatVectorTiles, Name = "Mapzen v1 vectortiles", Url ="https://tile.mapzen.com/mapzen/vector/v1/all/{0}/{1}/{2}.mvt?api_key=YOUR_MAPZEN_API_KEY", MinZoomLevel = 1, MaxZoomLevel = 19 });
                vm.SaveMap(new MapItem() { IdCat = idCatVectorTiles, Name = "Mapsforge Germany", Url = "d:\\QV_Maps\\Testmaps\\Mapsforge\\germany.map", AreaEast = 18.0, AreaWest = 2.0, AreaNorth = 60.0, AreaSouth = 40.0, MinZoomLevel = 3, MaxZoomLevel = 18 });

                //----------  OpenSeaMap ----------
                vm.SaveMap(new MapItem() { IdCat = idCatOSM, Layer = 20, Name = "OpenSeaMap Labels", Url = "http://tiles.openseamap.org/seamark/{0}/{1}/{2}.png", Info = "(c) www.openseamap.org", MinZoomLevel = 7, MaxZoomLevel = 18 });

                //----------  OpenWeatherMap ----------
                vm.SaveMap(new MapItem() { IdCat = idCatWeather, Layer = 10, Name = "OpenWeather, Clouds, Rain", Info = "(c) www.openweathermap.org", Flags= MapItem.TileFlags.Transparency, Url = "http://tile.openweathermap.org/map/precipitation/{0}/{1}/{2}.png" });
                // The four weather entries are transparent overlays on Layer 10. Only the seamark
                // entry and the two Google overlay entries use Layer 20, and only the Bing Hybrid
                // and Sat entries set Layer 0 explicitly.
                vm.SaveMap(new MapItem() { IdCat = idCatWeather, Layer = 10, Name = "OpenWeather, Wind", Info = "(c) www.openweathermap.org", Flags = MapItem.TileFlags.Transparency, Url = "http://tile.openweathermap.org/map/wind/{0}/{1}/{2}.png" });
                vm.SaveMap(new MapItem() { IdCat = idCatWeather, Layer = 10, Name = "OpenWeather, Temp.", Info = "(c) www.openweathermap.org", Flags = MapItem.TileFlags.Transparency, Url = "http://tile.openweathermap.org/map/temp/{0}/{1}/{2}.png" });
                vm.SaveMap(new MapItem() { IdCat = idCatWeather, Layer = 10, Name = "OpenWeather, Snow", Info = "(c) www.openweathermap.org", Flags = MapItem.TileFlags.Transparency, Url = "http://tile.openweathermap.org/map/snow/{0}/{1}/{2}.png" });

                //----------  Google ----------
                vm.SaveMap(new MapItem() { IdCat = idCatGoogle, Name = "Google Satellite", Url = "http://mt{3}.google.com/vt/lyrs=s&z={0}&x={1}&y={2}", Info = "(c) www.google.com", Params = "0,1,2,3" });
                // The street, terrain and two overlay templates add an hl={5} slot that the
                // satellite template lacks. All five Google entries share the same Params list.
                vm.SaveMap(new MapItem() { IdCat = idCatGoogle, Name = "Google Street", Url = "http://mt{3}.google.com/vt/lyrs=m&z={0}&x={1}&y={2}&hl={5}", Info = "(c) www.google.com", Params = "0,1,2,3" });
                vm.SaveMap(new MapItem() { IdCat = idCatGoogle, Name = "Google Terrain Street", Url = "http://mt{3}.google.com/vt/lyrs=p&z={0}&x={1}&y={2}&hl={5}", Info = "(c) www.google.com", Params = "0,1,2,3" });
                vm.SaveMap(new MapItem() { IdCat = idCatGoogle, Layer = 20, Name = "Google Street Overlay", Url = "http://mt{3}.google.com/vt/lyrs=h&z={0}&x={1}&y={2}&hl={5}", Info = "(c) www.google.com", Params = "0,1,2,3" });
                vm.SaveMap(new MapItem() { IdCat = idCatGoogle, Layer = 20, Name = "Google Water Overlay", Url = "http://mt{3}.google.com/vt/lyrs=r&z={0}&x={1}&y={2}&hl={5}", Info = "(c) www.google.com", Params = "0,1,2,3" });

                //----------  Austria ----------
                int idCatAustria = vm.GetOrCreateCategorieId("Austria", EnumsConsts.eDatatypes.Map);
                // The three Austria entries share zoom 6 to 18 and a box of 46 to 50 by 9 to 18.
                // They differ only in Name, the path segment and the file extension, which is .jpg
                // for Ortho30.
                vm.SaveMap(new MapItem() { IdCat = idCatAustria, Name = "Basemap.at Standard", Info = "<html>Datenquelle: "+ HelperX.HtmlLink("http://basemap.at/") + "</html>", Url = "http://maps1.wien.gv.at/basemap/geolandbasemap/normal/google3857/{0}/{2}/{1}.png", MinZoomLevel = 6, MaxZoomLevel = 18, AreaNorth = 50.0, AreaWest = 9.0, AreaSouth = 46.0, AreaEast = 18.0 });
                vm.SaveMap(new MapItem() { IdCat = idCatAustria, Name = "Basemap.at Ortho30", Info = "<html>Datenquelle: " + HelperX.HtmlLink("http://basemap.at/") + "</html>", Url = "http://maps1.wien.gv.at/basemap/bmaporthofoto30cm/normal/google3857/{0}/{2}/{1}.jpg", MinZoomLevel = 6, MaxZoomLevel = 18, AreaNorth = 50.0, AreaWest = 9.0, AreaSouth = 46.0, AreaEast = 18.0 });
                vm.SaveMap(new MapItem() { IdCat = idCatAustria, Name = "Basemap.at Grau", Info = "<html>Datenquelle: " + HelperX.HtmlLink("http://basemap.at/") + "</html>", Url = "http://maps1.wien.gv.at/basemap/bmapgrau/normal/google3857/{0}/{2}/{1}.png", MinZoomLevel = 6, MaxZoomLevel = 18, AreaNorth = 50.0, AreaWest = 9.0, AreaSouth = 46.0, AreaEast = 18.0 });


                // The two Topo entries differ only in Name and in the web versus web_grau path
                // segment. Neither sets a zoom range or area box.
                vm.SaveMap(new MapItem() { IdCat = idCatTopo, Name = "TopPlusOpen", Info = "<html>© Bundesamt für Kartographie und Geodäsie 2017, Datenquelle: " + HelperX.HtmlLink("http://sg.geodatenzentrum.de/web_public/Datenquellen_TopPlus_Open.pdf") + "</html>", Url = "http://sgx.geodatenzentrum.de/wmts_topplus_web_open/tile/1.0.0/web/default/WEBMERCATOR/{0}/{2}/{1}.png" });
                vm.SaveMap(new MapItem() { IdCat = idCatTopo, Name = "TopPlusOpen Grau", Info = "<html>© Bundesamt für Kartographie und Geodäsie 2017, Datenquelle: " + HelperX.HtmlLink("http://sg.geodatenzentrum.de/web_public/Datenquellen_TopPlus_Open.pdf") + "</html>", Url = "http://sgx.geodatenzentrum.de/wmts_topplus_web_open/tile/1.0.0/web_grau/default/WEBMERCATOR/{0}/{2}/{1}.png" });
            }

        }

    }
}
