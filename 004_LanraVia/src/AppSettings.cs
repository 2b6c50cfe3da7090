using System;
using System.Collections.Generic;
using LanraVia;

namespace LanraVia
{
    public abstract class AppSettings
    {
        #region consts
        /// <summary>
        /// Whether to show navi info aside the recordlist or fullscreen
        /// </summary>
        private const string InfoInRecordlistKeyName = "InfoInRecordlistSetting";
        private const bool InfoInRecordlistDefault = true;

        /// <summary>
        /// App layout, light or dark theme
        /// </summary>
        private const string LightThemeKeyName = "LightThemeSetting";
        private const bool LightThemeDefault = true;

        /// <summary>
        /// Power save (false) or never lock (true)
        /// </summary>
        private const string NoPowerSaveKeyName = "NoPowerSaveSetting";
        private const bool NoPowerSaveDefault = true;

        /// <summary>
        /// Map -ln - zoom
        /// </summary>
        private const string MapZoomlevelKeyName = "MapZoomlevel";
        private const float MapZoomlevelDefault = 2.0f;

        /// <summary>
        /// Multimap db to display under the current raster map (recorded in File Manager)
        /// </summary>
        private const string GlobalMapKeyName = "GlobalMap";
        private const string GlobalMapDefault = "";

        private Geo.Coordinate MapCenterDefault = Geo.Coordinate.Empty;
        private Geo.Coordinate CursorLocationDefault = Geo.Coordinate.Empty;
        private Geo.Coordinate MyLastLocationDefault = Geo.Coordinate.Empty;

        /// <summary>
        /// Map -ln - center, gps or last cursor
        /// </summary>
        private const string MapCenterKeyName = "MapCenter";
        /// <summary>
        /// Map - ln - cursor
        /// </summary>
        private const string CursorLocationKeyName = "CursorLocation";
        /// <summary>
        /// Gps - my last position
        /// </summary>
        private const string MyLastLocationKeyName = "MyLastLocation";

        /// <summary>
        /// Gps - use GPS on/off
        /// </summary>
        private const string GpsActiveKeyName = "GpsActive";
        /// <summary>
        /// Gps - Tracklog - new Tracklog each day
        /// </summary>
        private const string GpsNewTracklogEachDayKeyName = "GpsNewTracklogEachDay";
        public static bool GpsActiveDefault = true;
        public static bool GpsNewTracklogEachDayDefault = true;
        /// <summary>
        /// Maps - tiles - allow download only on wifi
        /// </summary>
        private const string TileDownloadNeedWifiKeyName = "TileDownloadNeedWifi";
        private const bool TileDownloadNeedWifiDefault = false;

        /// <summary>
        /// Map - Settings - Cyterix Lineinformation
        /// </summary>
        private const string MapSettingCyterixLineinfoKeyName = "MapSettingCyterixLineinfo";
        private const bool MapSettingCyterixLineinfoDefault = true;

        /// <summary>
        /// Map - Settings - Display Debug Info
        /// </summary>
        private const string MapSettingDebugInfoKeyName = "MapSettingDebugInfo";
        private const bool MapSettingDebugInfoDefault = false;

        /// <summary>
        /// Map - Settings - Center Location
        /// </summary>
        private const string MapSettingCenterLocationKeyName = "MapSettingCenterLocation";
        private const bool MapSettingCenterLocationDefault = true;

        /// <summary>
        /// Gps - 'Enable background operation'
        /// </summary>
        private const string AllowGpsBackgroundKeyName = "AllowGpsBackground";
        private const bool AllowGpsBackgroundDefault = false;

        /// <summary>
        /// Gps - 'Logging' We create tracklog on/off
        /// </summary>
        private const string TracklogActiveKeyName = "TracklogActive";
        private const bool TracklogActiveDefault = true;

        #region MapProperties
        /// <summary>
        /// MapProperties - cartographic mode: Aerial, Aerial road labels, Road
        /// </summary>
        private const string MapCartographicModeKeyName = "MapCartographicMode";
        private const Declares.Map.eMapMode MapCartographicModeDefault = Declares.Map.eMapMode.Road;

        /// <summary>
        /// MapProperties - Dark Colormode
        /// </summary>
        private const string MapSettingColormodeDarkKeyName = "MapSettingsColormodeDark";
        private const bool MapSettingColormodeDarkDefault = false;

        /// <summary>
        /// MapProperties - display address under cursor
        /// </summary>
        private const string MapSettingsCursorAddressKeyName = "MapSettingsCursorAddress";
        private const bool MapSettingsCursorAddressDefault = true;

        /// <summary>
        /// MapProperties - display elevation under cursor
        /// </summary>
        private const string MapSettingsCursorElevationKeyName = "MapSettingsCursorElevation";
        private const bool MapSettingsCursorElevationDefault = true;

        /// <summary>
        /// MapProperties - display coordinates in map center
        /// </summary>
        private const string MapSettingsDisplayCenterCoordsKeyName = "MapSettingsDisplayCenterCoords";
        private const bool MapSettingsDisplayCenterCoordsDefault = false;

        
        /// <summary>
        /// MapProperties - Display Landmarks
        /// </summary>
        private const string MapDisplayLandmarksKeyName = "MapDisplayLandmarks";
        private const bool MapDisplayLandmarksDefault = false;

        /// <summary>
        /// MapProperties - Display Traffic
        /// </summary>
        private const string MapDisplayTrafficKeyName = "MapDisplayTraffic";
        private const bool MapDisplayTrafficDefault = false;

        /// <summary>
        /// MapProperties - Display Pedestrian Private
        /// </summary>
        private const string MapDisplayPedestrianKeyName = "MapDisplayPedestrian";
        private const bool MapDisplayPedestrianDefault = false;

        /// <summary>
        /// MapProperties - Pitch60
        /// </summary>
        private const string MapSettingPitch60KeyName = "MapSettingPitch60";
        private const bool MapSettingPitch60Default = false;

        /// <summary>
        /// MapProperties - heading up
        /// </summary>
        private const string MapSettingHeadingUpKeyName = "MapSettingHeadingUp";
        private const bool MapSettingHeadingUpDefault = false;

        /// <summary>
        /// MapProperties - animation
        /// </summary>
        private const string MapSettingAnimationKeyName = "MapSettingAnimation";
        private const bool MapSettingAnimationDefault = true;

        /// <summary>
        /// MapProperties - zoom centers cursor
        /// </summary>
        private const string MapSettingZoomCentersCursorKeyName = "MapSettingZoomCentersCursor";
        private const bool MapSettingZoomCentersCursorDefault = true;
        #endregion MapProperties

        /// <summary>
        /// Allow location information
        /// </summary>
        private const string AllowLocationKeyName = "AllowLocation";
        private const bool AllowLocationDefault = false;

        /// <summary>
        /// Debug - Gps - Mock locations
        /// </summary>
        private const string DebugMockLocationsKeyName = "DebugMockLocations";
        private const bool DebugMockLocationsDefault = false;

        /// <summary>
        /// Map chooser - Bing
        /// </summary>
        private const string MapChooserBingKeyName = "MapChooserBing";
        private const bool MapChooserBingDefault = true;

        /// <summary>
        /// Map Chooser - overlay
        /// </summary>
        private const string MapChooserOverlayKeyName = "MapChooserOverlay";
        private const bool MapChooserOverlayDefault = true;

        /// <summary>
        /// Map Chooser overlay - edited url
        /// </summary>
        private const string MapOverlayUrlKeyName = "MapOverlayUrl";
        private const string MapOverlayUrlDefault = "";

        /// <summary>
        /// Fields Manager - save wp - get address online
        /// </summary>
        private const string SaveWpGetAddressKeyName = "SaveWpGetAddress";
        private const bool SaveWpGetAddressDefault = true;

        /// <summary>
        /// Fields Manager - save wp - use cursor position
        /// </summary>
        private const string SaveWpCursorKeyName = "SaveWpCursor";
        private const bool SaveWpCursorDefault = true;

        /// <summary>
        /// Map - statusbar visible
        /// </summary>
        private const string StatusBarVisibleKeyName = "StatusBarVisible";
        private const bool StatusBarVisibleDefault = true;

        /// <summary>
        /// Map - CursorInfoDisplay visible
        /// </summary>
        private const string CursorInfoVisibleKeyName = "CursorInfoVisible";
        private const bool CursorInfoVisibleDefault = true;

        /// <summary>
        /// Map - NaviInfoDisplay visible and Direction and Distance
        /// </summary>
        private const string NaviInfoVisibleKeyName = "NaviInfoVisible";
        private const bool NaviInfoVisibleDefault = false;

        /// <summary>
        /// Map - SearchInfoDisplay visible
        /// </summary>
        private const string SearchInfoVisibleKeyName = "SearchInfoVisible";
        private const bool SearchInfoVisibleDefault = false;

        /// <summary>
        /// Find - search last searchstring
        /// </summary>
        private const string SearchLastKeyName = "SearchLast";
        private const string SearchLastDefault = "";
        /// <summary>
        /// Files - last import directory
        /// </summary>
        private const string LastImportPathKeyName = "LastImportPath";
        private const string LastImportPathDefault = "";

        /// <summary>
        /// UI language
        /// </summary>
        private const string UILanguageKeyName = "UILanguage";
        private const string UILanguageDefault = "";

        /// <summary>
        /// Current database
        /// </summary>
        private const string ActiveDatabaseNameKeyName = "ActiveDatabaseName";
        private const string ActiveDatabaseNameDefault = "";

        /// <summary>
        /// User email
        /// </summary>
        private const string UserIdKeyName = "UserId";
        private const string UserIdDefault = "";

        /// <summary>
        /// QvGps.qmz <-> Aandu32 Password
        /// </summary>
        private const string QmzKeyKeyName = "QmzKey";
        private const string QmzKeyDefault = "";

        /// <summary>
        /// Gps - Share my location
        /// </summary>
        private const string ShareMyLocationKeyName = "ShareMyLocation";
        private const bool ShareMyLocationDefault = false;
        /// <summary>
        /// Gps - share my location - Intervall Seconds
        /// </summary>
        private const string ShareIntervallSecondsKeyName = "ShareIntervallSeconds";
        private const int ShareIntervallSecondsDefault = 60;

        /// <summary>
        /// Gps - share other's location - Intervall Seconds
        /// </summary>
        private const string SharedIntervallSecondsKeyName = "SharedIntervallSeconds";
        private const int SharedIntervallSecondsDefault = 30;

        /// <summary>
        /// Gps - display restriction: Webmap last online position interval - minutes
        /// </summary>
        private const string WebMapRefreshMinutesKeyName = "WebMapRefreshMinutes";
        private const int WebMapRefreshMinutesDefault = 30;

        /// <summary>
        /// Navi - auto center location - interval - seconds
        /// </summary>
        private const string AutoCenterLocationSecondsKeyName = "AutoCenterLocationSeconds";
        private const int AutoCenterLocationSecondsDefault = 60;

        /// <summary>
        /// Navi - NaviInfoDisplay size - factor
        /// </summary>
        private const string NaviInfoSizeFactorKeyName = "NaviInfoSizeFactor";
        private const float NaviInfoSizeFactorDefault = 1.0f;

        /// <summary>
        /// Navi - my location - navi symbol
        /// </summary>
        private const string NaviMyLocationSymbolKeyName = "NaviMyLocationSymbol";
        private const string NaviMyLocationSymbolDefault = "arrow_orange";

        /// <summary>
        /// Navi - long informations - show
        /// </summary>
        private const string NaviShowFullInstructionsKeyName = " NaviShowFullInstructions";
        private const bool NaviShowFullInstructionsDefault = false;

        /// <summary>
        /// Navi - auto recalc - auto center location
        /// </summary>
        private const string AutoCenterLocationKeyName = " AutoCenterLocation";
        private const bool AutoCenterLocationDefault = true;

        /// <summary>
        /// Share - my id
        /// </summary>
        private const string ShareMyIDKeyName = "ShareMyID";
        private const string ShareMyIDDefault = "Me";

        /// <summary>
        /// Share - shared share ids
        /// </summary>
        private const string SharedKeysKeyName = "SharedKeys";
        private const string SharedKeysDefault = "";

        /// <summary>
        /// Share - share key
        /// </summary>
        private const string ShareMyKeyKeyName = "ShareMyKey";
        private const string ShareMyKeyDefault = "";

        /// <summary>
        /// Share - my share uid
        /// </summary>
        private const string ShareMyUIDKeyName = "ShareMyUID";
        private const string ShareMyUIDDefault = "";
 
        private DateTime ShareLastReportDefault = new DateTime(2000, 1, 1);
 
        /// <summary>
        /// Share - only new position
        /// </summary>
        private const string ShareOnlyOnNewPositionKeyName = " ShareOnlyOnNewPosition";
        private const bool ShareOnlyOnNewPositionDefault = true;

        /// <summary>
        /// Share - last state message
        /// </summary>
        private const string ShareMessageKeyName = "ShareMessage";
        private const string ShareMessageDefault = "";

        /// <summary>
        /// Share gps data - email address
        /// </summary>
        private const string SendEmailAddressKeyName = "SendEmailAddress";
        private const string SendEmailAddressDefault = "";
        /// <summary>
        /// Share gps data - sms number
        /// </summary>
        private const string SendSMSNumberKeyName = "SendSMSNumber";
        private const string SendSMSNumberDefault = "";

        /// <summary>
        /// Gps - Tracklog resolution
        /// </summary>
        private const string TracklogResolutionKeyName = "TracklogResolution";
        private const int TracklogResolutionDefault = 50;

        /// <summary>
        /// Live - Link - current cloud type
        /// </summary>
        private const string LiveCurrentCloudKeyName = "LiveCurrentCloud";
        private const Declares.Clouds.eClouds LiveCurrentCloudDefault = Declares.Clouds.eClouds.Skydrive;

        /// <summary>
        /// Params for Navi
        /// </summary>
        private const string NaviOptionsKeyName = "NaviOptions";
        private int NaviOptionsDefault = 0;

        /// <summary>
        /// Export: select which fields to export
        /// </summary>
        private const string ExportFlagsKeyName = "ExportFlags";
        private int ExportFlagsDefault = 0x21;

        /// <summary>
        /// Export: destination of exported file (file/uri..)
        /// </summary>
        private const string ExportDestKeyName = "ExportDest";
        private int ExportDestDefault = 0;

        /// <summary>
        /// Export: output format
        /// </summary>
        private const string ExportFormatKeyName = "ExportFormat";
        private int ExportFormatDefault = 0;

        /// <summary>
        /// Find base for bearings (My Location, Map Center, Cursor)
        /// </summary>
        private const string AstroCenterKeyName = "AstroCenter";
        private const int AstroCenterDefault = 0;
        
        /// <summary>
        /// Find - db filter - for geo searchs
        /// </summary>
        private const string FindDbFilterKeyName = "FindDbFilter";
        private const Portal.eSearchInWhichDbs FindDbFilterDefault = Portal.eSearchInWhichDbs.All;

        /// <summary>
        /// Find - db filter - for map searchs
        /// </summary>
        private const string FindDbFilterMappageKeyName = "FindDbFilterMappage";
        private const Portal.eSearchInWhichDbsMappage FindDbFilterMappageDefault = Portal.eSearchInWhichDbsMappage.All;
        /// <summary>
        /// Find - Search/Online - last selected tab
        /// </summary>
        private const string FindSearchTabKeyName = "FindSearchTab";
        private const int FindSearchTabDefault = 0;
        /// <summary>
        /// Find - Search radius
        /// </summary>

        private const string FindRegionFilterKeyName = "FindRegionFilter";
        private const Portal.eSearchRegion FindRegionFilterDefault = Portal.eSearchRegion.World;
        /// <summary>
        /// Find - Search radius - Map
        /// </summary>

        private const string FindRegionFilterMapKeyName = "FindRegionFilterMap";
        private const Portal.eSearchRegion FindRegionFilterMapDefault = Portal.eSearchRegion.CurrentMapDetail;

        /// <summary>
        /// Find - ABOs - Locations to scan on find
        /// </summary>
        private const string FindEasyroutesAbosKeyName = "FindEasyroutesAbos";
        private const string FindEasyroutesAbosDefault = "";
        /// <summary>
        /// User: Easyshop user login data
        /// </summary>
        private const string QvShopUserKeyName = "QvShopUser";

        /// <summary>
        /// SDCard - id
        /// </summary>
        private const string SDCardIDKeyName = "SDCardID";
        private const string SDCardIDDefault = "";

        /// <summary>
        /// Routing - Local File (.res)
        /// </summary>
        private const string RoutingFileLocalKeyName = "RoutingFileLocal";
        private const string RoutingFileLocalDefault = "";

        /// <summary>
        /// Routing - External Files (.qmr etc)
        /// </summary>
        private const string RoutingExternalFilesKeyName = "RoutingExternalFiles";
        private const string RoutingExternalFilesDefault = "";

        /// <summary>
        /// Routing - RouteOptions
        /// </summary>
        private const string RouteOptionsKeyName = "RouteOptions";
        private const int RouteOptionsDefault = 0;

        /// <summary>
        /// Share - last state report
        /// </summary>
        private const string ShareLastReportKeyName = "ShareLastReport";

        /// <summary>
        /// Update - Last Check
        /// </summary>
        private const string UpdateLastCheckKeyName = "UpdateLastCheck";
        private DateTime UpdateLastCheckDefault = new DateTime(2000, 1, 1);

        /// <summary>
        /// Update - Auto Check
        /// </summary>
        private const string UpdateAutoCheckKeyName = "UpdateAutoCheck";
        private const bool UpdateAutoCheckDefault = true;

        /// <summary>
        /// Route Edit - Display - List Collapsed.
        /// </summary>
        private const string RouteListCollapsedKeyName = "RouteListCollapsed";
        private const bool RouteListCollapsedDefault = true;

        /// <summary>
        /// Map - Settings - Display Compass Control
        /// </summary>
        private const string MapSettingCompassKeyName = "MapSettingCompass";
        private const bool MapSettingCompassDefault = false;

        /// <summary>
        /// Map - Settings - Compass - Mode - 0 = gps only, 1 = comnpass only, 2 = both
        /// </summary>
        private const string CompassModeKeyName = "CompassMode";
        private const Declares.CompassControl.eCompassMode CompassModeDefault = Declares.CompassControl.eCompassMode.Gps;

        /// <summary>
        /// Navi - auto recalc route
        /// </summary>
        private const string NaviAutoRecalcKeyName = "NaviAutoRecalc";
        private const bool NaviAutoRecalcDefault = true;

        /// <summary>
        /// Navi - voice
        /// </summary>
        private const string NaviVoiceKeyName = "NaviVoice";
        private const bool NaviVoiceDefault = true;
        private const string NaviVoiceGenderKeyName = "NaviVoiceGender";
        private const int NaviVoiceGenderDefault = 1;

        /// <summary>
        /// Route - Auto Naming Mode
        /// </summary>
        private const string MobNameModeKeyName = "MobNameMode";
        private const int MobNameModeDefault = 0;

        /// <summary>
        /// Route - Auto Naming Format
        /// </summary>
        private const string MobNameFormatKeyName = "MobNameFormat";
        private const string MobNameFormatDefault = "000";

        /// <summary>
        /// Route - Auto Naming Format - Next Number
        /// </summary>
        private const string MobNameNextNumberKeyName = "MobNameNextNumber";
        private const int MobNameNextNumberDefault = 1;

        /// <summary>
        /// WinRT Local Folder - Access Token
        /// </summary>
        private const string LocalFolderTokenKeyName = "LocalFolderToken";
        private const string LocalFolderTokenDefault = "";

        /// <summary>
        /// Geo-Coordinate Format
        /// </summary>
        private const string CoordinatesystemKeyName = "Coordinatesystem";
        private const Geo.Units.eCoordinatesystem CoordinatesystemDefault = Geo.Units.eCoordinatesystem.DDMMM;

        /// <summary>
        /// Measurement Format
        /// </summary>
        private const string UnitsKeyName = "Units";
        private const Geo.Units.eUnits UnitsDefault = Geo.Units.eUnits.Metric;

        /// <summary>
        /// Weather Forecast Mode
        /// </summary>
        private const string WeatherModeKeyName = "WeatherMode";
        private const WeatherOnline.eMode WeatherModeDefault = WeatherOnline.eMode.Today_at_my_location;
        /// <summary>
        /// OV - check 1
        /// </summary>
        private const string Check1AdOvKeyName = "Check1AdOv";
        private const bool Check1AdOvDefault = false;

        /// <summary>
        /// Gps / Tracklog Page - Last selected Pivot Item
        /// </summary>
        private const string GpsPageLastPivotKeyName = "GpsPageLastPivot";
        private const int GpsPageLastPivotDefault = 0;
        /// <summary>
        /// Find Page - Last selected Pivot Item
        /// </summary>
        private const string FindPageLastPivotKeyName = "FindPageLastPivot";
        private const int FindPageLastPivotDefault = 0;
        /// <summary>
        /// Live Page - Last selected Pivot Item
        /// </summary>
        private const string LivePageLastPivotKeyName = "LivePageLastPivot";
        private const int LivePageLastPivotDefault = 0;

        /// <summary>
        /// Find Page - Category Filters - Server
        /// </summary>
        private const string OnlineSearchPortalServerKeyName = "OnlineSearchPortalServer";
        private const int OnlineSearchPortalServerDefault = 0;
        /// <summary>
        /// Find Page - Category Filters - Categories
        /// </summary>
        private const string OnlineSearchPortalCategoriesKeyName = "OnlineSearchPortalCategories";
        private const string OnlineSearchPortalCategoriesDefault = ";;;;;;;;;;;;;;";

        /// <summary>
        /// QvDownload - Last selected server
        /// </summary>
        private const string QvDownloadServerNameKeyName = "QvDownloadServerName";
        private const string QvDownloadServerNameDefault = "";

        /// <summary>
        /// File Manager - create missing default dbs
        /// </summary>
        private const string CreateDefaultDbsKeyName = "CreateDefaultDbs";
        private const bool CreateDefaultDbsDefault = true;

        /// <summary>
        /// File Manager - Android - use external storage for downloaded files (addresses, maps, weather info, etc)
        /// </summary>
        private const string AndroidUseExternalForDownloadsKeyName = "AndroidUseExternalForDownloads";
        private const bool AndroidUseExternalForDownloadsDefault = false;

        /// <summary>
        /// Find / Recordlist: display waypoints of this roadbook
        /// </summary>
        private const string CurrentRoadbookKeyName = "CurrentRoadbook";
        private const string CurrentRoadbookDefault = "";

        /// <summary>
        /// Search/Address database search in db fields
        /// </summary>
        private const string SearchDbFlagsKeyName = "SearchDbFlags";
        private const Portal.eSearchDbFieldsFlags SearchDbFlagsDefault = Portal.eSearchDbFieldsFlags.Name;

        /// <summary>
        /// Search/Online search: search radius in meters
        /// </summary>
        private const string FindRadiusKeyName = "FindRadius";
        private const int FindRadiusDefault = 50000;


        /// <summary>
        /// Search/Online search: search phrase
        /// </summary>
        private const string OnlineSearchPortalPhraseKeyName = "OnlineSearchPortalPhrase";
        private const string OnlineSearchPortalPhraseDefault = "";

        /// <summary>
        /// Find - OrderBy
        /// </summary>
        private const string TableOrderByKeyName = "TableOrderBy";
        private const Db.Sorting.Mode TableOrderByDefault = Db.Sorting.Mode.None;
        /// <summary>
        /// Edit Route: currently active route
        /// </summary>
        private const string ActiveRouteIDKeyName = "ActiveRouteID";
        private const int ActiveRouteIDDefault = 0;

        /// <summary>
        /// Sketch - Color
        /// </summary>
        private const string SketchColorKeyName = "SketchColor";
        private const int SketchColorDefault = -16777216; //0xFF000000;



        /// <summary>
        /// Map - Cache - Fill - zoom min
        /// </summary>
        private const string CacheFillZminKeyName = "CacheFillZmin";
        private const int CacheFillZminDefault = 5;
        /// <summary>
        /// Map - Cache - Fill - zoom max
        /// </summary>
        private const string CacheFillZmaxKeyName = "CacheFillZmax";
        private const int CacheFillZmaxDefault = 10;
        /// <summary>
        /// Map - Cache - Fill - radius
        /// </summary>
        private const string CacheFillRadiusKeyName = "CacheFillRadius";
        private const int CacheFillRadiusDefault = 1000;
        /// <summary>
        /// Map - Cache - Fill - mode
        /// </summary>
        private const string CacheFillModeKeyName = "CacheFillMode";
        private const int CacheFillModeDefault = 1;

        /// <summary>
        /// Map - Scale factor
        /// </summary>
        private const string MapScaleFactorFKeyName = "MapScaleFactorF";
        private const float MapScaleFactorFDefault = 2.0f;

        /// <summary>
        /// Navi - Map - Mark scale factor
        /// </summary>
        private const string MarkScaleFactorFKeyName = "MarkScaleFactorF";
        private const float MarkScaleFactorFDefault = 1.0f;

        /// <summary>
        /// Navi - Torch brightness (i.e. backlight)
        /// </summary>
        private const string TorchBrightnessPercentKeyName = "TorchBrightnessPercent";
        private const float TorchBrightnessPercentDefault = 100f;

        /// <summary>
        /// Navi - Auto Zoom factor
        /// </summary>
        private const string AutoZoomFactorKeyName = "AutoZoomFactor";
        private const int AutoZoomFactorDefault = 1;

        /// <summary>
        /// (Edit Route) - Default Waypoint Styling
        /// </summary>
        private const string DefaultStyleNewWaypointsKeyName = "DefaultStyleNewWaypoints";
        private const string DefaultStyleNewWaypointsDefault = "";

        /// <summary>
        /// (Edit Route) - Default Route Styling
        /// </summary>
        private const string DefaultStyleNewRoutesKeyName = "DefaultStyleNewRoutes";
        private const string DefaultStyleNewRoutesDefault = "";

        /// <summary>
        /// (GPS) - Default Track Styling
        /// </summary>
        private const string DefaultStyleNewTracksKeyName = "DefaultStyleNewTracks";
        private const string DefaultStyleNewTracksDefault = "";

        #endregion consts

        #region prop

        /// <summary>
        /// Navi info display aside the recordlist
        /// </summary>
        public bool InfoInRecordlist
        {
            get => GetValueOrDefault(InfoInRecordlistKeyName, InfoInRecordlistDefault);
            set => AddOrUpdateValue(InfoInRecordlistKeyName, value);
        }

        /// <summary>
        /// Map/BackLight display setting
        /// </summary>
        public bool LightTheme
        {
            get => GetValueOrDefault(LightThemeKeyName, LightThemeDefault);
            set => AddOrUpdateValue(LightThemeKeyName, value);
        }

        /// <summary>
        /// Map/Map on/off-lock setting
        /// </summary>
        public bool NoPowerSave
        {
            get => GetValueOrDefault(NoPowerSaveKeyName, NoPowerSaveDefault);
            set => AddOrUpdateValue(NoPowerSaveKeyName, value);
        }

        /// <summary>
        /// Zoom factor (pinch2zoom etc) for mapcontrol
        /// </summary>
        public float MapZoomlevel
        {
            get => GetValueOrDefault(MapZoomlevelKeyName, MapZoomlevelDefault);
            set => AddOrUpdateValue(MapZoomlevelKeyName, value);
        }

        /// <summary>
        /// Multimap database (addresses) to display geographic grid information under the current raster map
        /// </summary>
        public string GlobalMapDbKey
        {
            get => GetValueOrDefault(GlobalMapKeyName, GlobalMapDefault);
            set => AddOrUpdateValue(GlobalMapKeyName, value);
        }

        /// <summary>
        /// Map's center coordinate
        /// </summary>
        public Geo.Coordinate MapCenter
        {
            get => GetValueOrDefault(MapCenterKeyName, MapCenterDefault);
            set => AddOrUpdateValue(MapCenterKeyName, value);
        }

        /// <summary>
        /// Mouse cursor location
        /// </summary>
        public Geo.Coordinate CursorLocation
        {
            get => GetValueOrDefault(CursorLocationKeyName, CursorLocationDefault);
            set => AddOrUpdateValue(CursorLocationKeyName, value);
        }

        /// <summary>
        /// Last gps location
        /// </summary>
        public Geo.Coordinate MyLastLocation
        {
            get => GetValueOrDefault(MyLastLocationKeyName, MyLastLocationDefault);
            set => AddOrUpdateValue(MyLastLocationKeyName, value);
        }

        /// <summary>
        /// Get a secure user login token
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetSimpleAuthToken(string key)
        {
            return GetValueOrDefault("sa_" + key, string.Empty);
        }

        /// <summary>
        /// Set a secure user login token
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetSimpleAuthToken(string key, string value)
        {
            AddOrUpdateValue("sa_" + key, value);
        }

        /// <summary>
        /// Gps Use
        /// </summary>
        public bool GpsActive
        {
            get => GetValueOrDefault(GpsActiveKeyName, GpsActiveDefault);
            set => AddOrUpdateValue(GpsActiveKeyName, value);
        }

        /// <summary>
        /// Gps - Tracklog - Create new tracklog each day
        /// </summary>
        public bool GpsNewTracklogEachDay
        {
            get => GetValueOrDefault(GpsNewTracklogEachDayKeyName, GpsNewTracklogEachDayDefault);
            set => AddOrUpdateValue(GpsNewTracklogEachDayKeyName, value);
        }

        /// <summary>
        /// Maps - Tile download only on valid wifin connection
        /// </summary>
        public bool TileDownloadNeedWifi
        {
            get => GetValueOrDefault(TileDownloadNeedWifiKeyName, TileDownloadNeedWifiDefault);
            set => AddOrUpdateValue(TileDownloadNeedWifiKeyName, value);
        }

        /// <summary>
        /// Map - display line information
        /// </summary>
        public bool MapSettingCyterixLineinfo
        {
            get => GetValueOrDefault(MapSettingCyterixLineinfoKeyName, MapSettingCyterixLineinfoDefault);
            set => AddOrUpdateValue(MapSettingCyterixLineinfoKeyName, value);
        }

        /// <summary>
        /// Map - display debug information
        /// </summary>
        public bool MapSettingDebugInfo
        {
            get => GetValueOrDefault(MapSettingDebugInfoKeyName, MapSettingDebugInfoDefault);
            set => AddOrUpdateValue(MapSettingDebugInfoKeyName, value);
        }

        /// <summary>
        /// Map - display center location
        /// </summary>
        public bool MapSettingCenterLocation
        {
            get => GetValueOrDefault(MapSettingCenterLocationKeyName, MapSettingCenterLocationDefault);
            set => AddOrUpdateValue(MapSettingCenterLocationKeyName, value);
        }

        /// <summary>
        /// Gps - Allow background operation
        /// </summary>
        public bool AllowGpsBackground
        {
            get => GetValueOrDefault(AllowGpsBackgroundKeyName, AllowGpsBackgroundDefault);
            set => AddOrUpdateValue(AllowGpsBackgroundKeyName, value);
        }

        /// <summary>
        /// Gps - Log Tracklog
        /// </summary>
        public bool TracklogActive
        {
            get => GetValueOrDefault(TracklogActiveKeyName, TracklogActiveDefault);
            set => AddOrUpdateValue(TracklogActiveKeyName, value);
        }

        /// <summary>
        /// Cartographic mode
        /// </summary>
        public Declares.Map.eMapMode MapCartographicMode
        {
            get => (Declares.Map.eMapMode)GetValueOrDefault(MapCartographicModeKeyName, (int)MapCartographicModeDefault);
            set => AddOrUpdateValue(MapCartographicModeKeyName, (int)value);
        }

        /// <summary>
        /// Map - Display mode Dark Color
        /// </summary>
        public bool MapSettingColormodeDark
        {
            get => GetValueOrDefault(MapSettingColormodeDarkKeyName, MapSettingColormodeDarkDefault);
            set => AddOrUpdateValue(MapSettingColormodeDarkKeyName, value);
        }

        /// <summary>
        /// Map - display cursor address
        /// </summary>
        public bool MapSettingsCursorAddress
        {
            get => GetValueOrDefault(MapSettingsCursorAddressKeyName, MapSettingsCursorAddressDefault);
            set => AddOrUpdateValue(MapSettingsCursorAddressKeyName, value);
        }

        /// <summary>
        /// Map - display cursor elevation
        /// </summary>
        public bool MapSettingsCursorElevation
        {
            get => GetValueOrDefault(MapSettingsCursorElevationKeyName, MapSettingsCursorElevationDefault);
            set => AddOrUpdateValue(MapSettingsCursorElevationKeyName, value);
        }

        /// <summary>
        /// Map - display center coordinates
        /// </summary>
        public bool MapSettingsDisplayCenterCoords
        {
            get => GetValueOrDefault(MapSettingsDisplayCenterCoordsKeyName, MapSettingsDisplayCenterCoordsDefault);
            set => AddOrUpdateValue(MapSettingsDisplayCenterCoordsKeyName, value);
        }

        /// <summary>
        /// Map - Display Landmarks
        /// </summary>
        public bool MapDisplayLandmarks
        {
            get => GetValueOrDefault(MapDisplayLandmarksKeyName, MapDisplayLandmarksDefault);
            set => AddOrUpdateValue(MapDisplayLandmarksKeyName, value);
        }

        /// <summary>
        /// Map - Display Traffic
        /// </summary>
        public bool MapDisplayTraffic
        {
            get => GetValueOrDefault(MapDisplayTrafficKeyName, MapDisplayTrafficDefault);
            set => AddOrUpdateValue(MapDisplayTrafficKeyName, value);
        }

        /// <summary>
        /// Map - Display Pedestrian Private
        /// </summary>
        public bool MapDisplayPedestrian
        {
            get => GetValueOrDefault(MapDisplayPedestrianKeyName, MapDisplayPedestrianDefault);
            set => AddOrUpdateValue(MapDisplayPedestrianKeyName, value);
        }

        /// <summary>
        /// Map - Pitch60
        /// </summary>
        public bool MapSettingPitch60
        {
            get => GetValueOrDefault(MapSettingPitch60KeyName, MapSettingPitch60Default);
            set => AddOrUpdateValue(MapSettingPitch60KeyName, value);
        }

        /// <summary>
        /// Map - HeadingUp (true) or North Upness (false)
        /// </summary>
        public bool MapSettingHeadingUp
        {
            get => GetValueOrDefault(MapSettingHeadingUpKeyName, MapSettingHeadingUpDefault);
            set => AddOrUpdateValue(MapSettingHeadingUpKeyName, value);
        }

        /// <summary>
        /// Map - Animation
        /// </summary>
        public bool MapSettingAnimation
        {
            get => GetValueOrDefault(MapSettingAnimationKeyName, MapSettingAnimationDefault);
            set => AddOrUpdateValue(MapSettingAnimationKeyName, value);
        }

        /// <summary>
        /// Map - ZoomInOutMode
        /// </summary>
        public bool MapSettingZoomCentersCursor
        {
            get => GetValueOrDefault(MapSettingZoomCentersCursorKeyName, MapSettingZoomCentersCursorDefault);
            set => AddOrUpdateValue(MapSettingZoomCentersCursorKeyName, value);
        }

        /// <summary>
        /// Allow location information
        /// </summary>
        public bool AllowLocation
        {
            get => GetValueOrDefault(AllowLocationKeyName, AllowLocationDefault);
            set => AddOrUpdateValue(AllowLocationKeyName, value);
        }

        /// <summary>
        /// DEBUG - Test function - Switch to Mock Locations for GPS
        /// </summary>
        public bool DebugMockLocations
        {
            get => GetValueOrDefault(DebugMockLocationsKeyName, DebugMockLocationsDefault);
            set => AddOrUpdateValue(DebugMockLocationsKeyName, value);
        }

        /// <summary>
        /// Map Chooser - Bing
        /// </summary>
        public bool MapChooserBing
        {
            get => GetValueOrDefault(MapChooserBingKeyName, MapChooserBingDefault);
            set => AddOrUpdateValue(MapChooserBingKeyName, value);
        }

        /// <summary>
        /// Map Chooser - Overlay
        /// </summary>
        public bool MapChooserOverlay
        {
            get => GetValueOrDefault(MapChooserOverlayKeyName, MapChooserOverlayDefault);
            set => AddOrUpdateValue(MapChooserOverlayKeyName, value);
        }

        /// <summary>
        /// Map Chooser - Overlay - user url
        /// </summary>
        public string MapOverlayUrl
        {
            get => GetValueOrDefault(MapOverlayUrlKeyName, MapOverlayUrlDefault);
            set => AddOrUpdateValue(MapOverlayUrlKeyName, value);
        }

        /// <summary>
        /// Fields Manager - save wp - get address online
        /// </summary>
        public bool SaveWpGetAddress
        {
            get => GetValueOrDefault(SaveWpGetAddressKeyName, SaveWpGetAddressDefault);
            set => AddOrUpdateValue(SaveWpGetAddressKeyName, value);
        }

        /// <summary>
        /// Fields Manager - save wp - use cursor position
        /// </summary>
        public bool SaveWpCursor
        {
            get => GetValueOrDefault(SaveWpCursorKeyName, SaveWpCursorDefault);
            set => AddOrUpdateValue(SaveWpCursorKeyName, value);
        }

        /// <summary>
        /// Map - Display status bar
        /// </summary>
        public bool StatusBarVisible
        {
            get => GetValueOrDefault(StatusBarVisibleKeyName, StatusBarVisibleDefault);
            set => AddOrUpdateValue(StatusBarVisibleKeyName, value);
        }

        /// <summary>
        /// Map - Display CursorInfoDisplay
        /// </summary>
        public bool CursorInfoVisible
        {
            get => GetValueOrDefault(CursorInfoVisibleKeyName, CursorInfoVisibleDefault);
            set => AddOrUpdateValue(CursorInfoVisibleKeyName, value);
        }

        /// <summary>
        /// Map - Display NaviInfoDisplay
        /// </summary>
        public bool NaviInfoVisible
        {
            get => GetValueOrDefault(NaviInfoVisibleKeyName, NaviInfoVisibleDefault);
            set => AddOrUpdateValue(NaviInfoVisibleKeyName, value);
        }

        /// <summary>
        /// Map - Display SearchInfoDisplay
        /// </summary>
        public bool SearchInfoVisible
        {
            get => GetValueOrDefault(SearchInfoVisibleKeyName, SearchInfoVisibleDefault);
            set => AddOrUpdateValue(SearchInfoVisibleKeyName, value);
        }

        /// <summary>
        /// Find - the recently used search string
        /// </summary>
        public string SearchLast
        {
            get => GetValueOrDefault(SearchLastKeyName, SearchLastDefault);
            set => AddOrUpdateValue(SearchLastKeyName, value);
        }
        /// <summary>
        /// Files - Last Import Path
        /// </summary>
        public string LastImportPath
        {
            get => GetValueOrDefault(LastImportPathKeyName, LastImportPathDefault);
            set => AddOrUpdateValue(LastImportPathKeyName, value);
        }

        /// <summary>
        /// UI language (empty for default)
        /// </summary>
        public string UILanguage
        {
            get => GetValueOrDefault(UILanguageKeyName, UILanguageDefault);
            set => AddOrUpdateValue(UILanguageKeyName, value);
        }

        /// <summary>
        /// Currently active database
        /// </summary>
        public string ActiveDatabaseName
        {
            get => GetValueOrDefault(ActiveDatabaseNameKeyName, ActiveDatabaseNameDefault);
            set => AddOrUpdateValue(ActiveDatabaseNameKeyName, value);
        }

        /// <summary>
        /// Qv account - user email
        /// </summary>
        public string UserId
        {
            get => GetValueOrDefault(UserIdKeyName, UserIdDefault);
            set => AddOrUpdateValue(UserIdKeyName, value);
        }

        /// <summary>
        /// QvGps.qmz <-> Aandu32 password
        /// </summary>
        public string QmzKey
        {
            get => GetValueOrDefault(QmzKeyKeyName, QmzKeyDefault);
            set => AddOrUpdateValue(QmzKeyKeyName, value);
        }

        /// <summary>
        /// Gps - Share my location
        /// </summary>
        public bool ShareMyLocation
        {
            get => GetValueOrDefault(ShareMyLocationKeyName, ShareMyLocationDefault);
            set => AddOrUpdateValue(ShareMyLocationKeyName, value);
        }

        /// <summary>
        /// Gps - share my location - interval seconds
        /// </summary>
        public int ShareIntervallSeconds
        {
            get => GetValueOrDefault(ShareIntervallSecondsKeyName, ShareIntervallSecondsDefault);
            set { if (value > 30) AddOrUpdateValue(ShareIntervallSecondsKeyName, value); }
        }

        /// <summary>
        /// Gps - share other's location - Intervall Seconds
        /// </summary>
        public int SharedIntervallSeconds
        {
            get => GetValueOrDefault(SharedIntervallSecondsKeyName, SharedIntervallSecondsDefault);
            set { if (value >= 30) AddOrUpdateValue(SharedIntervallSecondsKeyName, value); }
        }

        /// <summary>
        /// Gps - display restriction: hide webmap share online positions after maximum x minutes
        /// </summary>
        public int WebMapRefreshMinutes
        {
            get => GetValueOrDefault(WebMapRefreshMinutesKeyName, WebMapRefreshMinutesDefault);
            set => AddOrUpdateValue(WebMapRefreshMinutesKeyName, value);
        }

        /// <summary>
        /// Navi - auto center location - interval - seconds
        /// </summary>
        public int AutoCenterLocationSeconds
        {
            get => GetValueOrDefault(AutoCenterLocationSecondsKeyName, AutoCenterLocationSecondsDefault);
            set => AddOrUpdateValue(AutoCenterLocationSecondsKeyName, value);
        }

        /// <summary>
        /// Navi - NaviinfoDisplay size - factor
        /// </summary>
        public float NaviInfoSizeFactor
        {
            get => GetValueOrDefault(NaviInfoSizeFactorKeyName, NaviInfoSizeFactorDefault);
            set => AddOrUpdateValue(NaviInfoSizeFactorKeyName, value);
        }

        /// <summary>
        /// Navi - my location - symbol
        /// </summary>
        public string NaviMyLocationSymbol
        {
            get => GetValueOrDefault(NaviMyLocationSymbolKeyName, NaviMyLocationSymbolDefault);
            set => AddOrUpdateValue(NaviMyLocationSymbolKeyName, value);
        }

        /// <summary>
        /// Navi - long informations - show
        /// </summary>
        public bool NaviShowFullInstructions
        {
            get => GetValueOrDefault(NaviShowFullInstructionsKeyName, NaviShowFullInstructionsDefault);
            set => AddOrUpdateValue(NaviShowFullInstructionsKeyName, value);
        }

        /// <summary>
        /// Navi - auto center location
        /// </summary>
        public bool AutoCenterLocation
        {
            get => GetValueOrDefault(AutoCenterLocationKeyName, AutoCenterLocationDefault);
            set => AddOrUpdateValue(AutoCenterLocationKeyName, value);
        }

        /// <summary>
        /// Share - my ID to display for shared users
        /// </summary>
        public string ShareMyID
        {
            get => GetValueOrDefault(ShareMyIDKeyName, ShareMyIDDefault);
            set => AddOrUpdateValue(ShareMyIDKeyName, value);
        }

        /// <summary>
        /// Gps - sshared ID's for which to display positions on the map (semicolon separated)
        /// </summary>
        public string SharedKeys
        {
            get => GetValueOrDefault(SharedKeysKeyName, SharedKeysDefault);
            set => AddOrUpdateValue(SharedKeysKeyName, value);
        }

        /// <summary>
        /// Share - my share key to allow (semicolon separate) for additional key for each user
        /// </summary>
        public string ShareMyKey
        {
            get => GetValueOrDefault(ShareMyKeyKeyName, ShareMyKeyDefault);
            set => AddOrUpdateValue(ShareMyKeyKeyName, value);
        }

        /// <summary>
        /// Share - my share uid to distinguish my own gps userIDs
        /// </summary>
        public string ShareMyUID
        {
            get => GetValueOrDefault(ShareMyUIDKeyName, ShareMyUIDDefault);
            set => AddOrUpdateValue(ShareMyUIDKeyName, value);
        }

        /// <summary>
        /// Share - share only new constellations
        /// </summary>
        public bool ShareOnlyOnNewPosition
        {
            get => GetValueOrDefault(ShareOnlyOnNewPositionKeyName, ShareOnlyOnNewPositionDefault);
            set => AddOrUpdateValue(ShareOnlyOnNewPositionKeyName, value);
        }

        /// <summary>
        /// Share - last state message
        /// </summary>
        public string ShareMessage
        {
            get => GetValueOrDefault(ShareMessageKeyName, ShareMessageDefault);
            set => AddOrUpdateValue(ShareMessageKeyName, value);
        }

        /// <summary>
        /// Gps - share gps track: email address for copying the last tracklog
        /// </summary>
        public string SendEmailAddress
        {
            get => GetValueOrDefault(SendEmailAddressKeyName, SendEmailAddressDefault);
            set => AddOrUpdateValue(SendEmailAddressKeyName, value);
        }

        /// <summary>
        /// Gps - share gps track: sms number for sending the last tracklog
        /// </summary>
        public string SendSMSNumber
        {
            get => GetValueOrDefault(SendSMSNumberKeyName, SendSMSNumberDefault);
            set => AddOrUpdateValue(SendSMSNumberKeyName, value);
        }

        /// <summary>
        /// Gps - tracklog resolution
        /// </summary>
        public int TracklogResolution
        {
            get => GetValueOrDefault(TracklogResolutionKeyName, TracklogResolutionDefault);
            set => AddOrUpdateValue(TracklogResolutionKeyName, value);
        }

        /// <summary>
        /// Online - active connection (cloud) type to display files from
        /// </summary>
        public Declares.Clouds.eClouds LiveCurrentCloud
        {
            get => (Declares.Clouds.eClouds)GetValueOrDefault(LiveCurrentCloudKeyName, (int)LiveCurrentCloudDefault);
            set => AddOrUpdateValue(LiveCurrentCloudKeyName, (int)value);
        }

        /// <summary>
        /// Navi - options and flags
        /// </summary>
        public int NaviOptions
        {
            get
            {
                if (NaviOptionsDefault == 0) // zero only at the very first call for this only setting, afterwards zero implicates a defined navioptions value of zero
                    NaviOptionsDefault = (PlatformDependant.OS_Platform == PlatformDependant.OS.WindowsUwpXF)
                                       ? Declares.Routing.eNaviOpts.NaviOpt_AvoidMotorway.GetBitmask()
                                       | Declares.Routing.eNaviOpts.NaviOpt_UseFastRoute.GetBitmask()
                                       : Declares.Routing.eNaviOpts.NaviOpt_AvoidMotorway.GetBitmask()
                                       | Declares.Routing.eNaviOpts.NaviOpt_AvoidOW.GetBitmask()
                                       | Declares.Routing.eNaviOpts.NaviOpt_UseFastRoute.GetBitmask();
                int p = GetValueOrDefault(NaviOptionsKeyName, NaviOptionsDefault); // we need to clear the old different flags to be compatible with the current enum semantics
                HelperX.FlagClear(ref p, (int)Declares.Routing.eNaviOpts.NaviOpt_AvoidMotorwayOW); //off for compatibility with earlier constant values
                HelperX.FlagClear(ref p, (int)Declares.Routing.eNaviOpts.NaviOpt_AvoidVM);         //off for compatibility with earlier constant values
                return p;
            }
            set => AddOrUpdateValue(NaviOptionsKeyName, value);
        }

        /// <summary>
        /// Export - exported fields
        /// </summary>
        public int ExportFlags
        {
            get => GetValueOrDefault(ExportFlagsKeyName, ExportFlagsDefault);
            set => AddOrUpdateValue(ExportFlagsKeyName, value);
        }

        /// <summary>
        /// Export - destination tpye - file/memory/uri
        /// </summary>
        public int ExportDest
        {
            get => GetValueOrDefault(ExportDestKeyName, ExportDestDefault);
            set => AddOrUpdateValue(ExportDestKeyName, value);
        }

        /// <summary>
        /// Export - output format
        /// </summary>
        public int ExportFormat
        {
            get => GetValueOrDefault(ExportFormatKeyName, ExportFormatDefault);
            set => AddOrUpdateValue(ExportFormatKeyName, value);
        }

        /// <summary>
        /// Find - base for bearings (My Location, Map Center, Cursor)
        /// </summary>
        public int AstroCenter
        {
            get => GetValueOrDefault(AstroCenterKeyName, AstroCenterDefault);
            set => AddOrUpdateValue(AstroCenterKeyName, value);
        }

        /// <summary>
        /// Find - filter databases to search in
        /// </summary>
        public Portal.eSearchInWhichDbs FindDbFilter
        {
            get => (Portal.eSearchInWhichDbs)GetValueOrDefault(FindDbFilterKeyName, (int)FindDbFilterDefault);
            set => AddOrUpdateValue(FindDbFilterKeyName, (int)value);
        }

        /// <summary>
        /// Find - filter databases to search in
        /// </summary>
        public Portal.eSearchInWhichDbsMappage FindDbFilterMappage
        {
            get => (Portal.eSearchInWhichDbsMappage)GetValueOrDefault(FindDbFilterMappageKeyName, (int)FindDbFilterMappageDefault);
            set => AddOrUpdateValue(FindDbFilterMappageKeyName, (int)value);
        }

        /// <summary>
        /// Find - last selected search pivot
        /// </summary>
        public int FindSearchTab
        {
            get => GetValueOrDefault(FindSearchTabKeyName, FindSearchTabDefault);
            set => AddOrUpdateValue(FindSearchTabKeyName, value);
        }
        /// <summary>
        /// Find - Search radius
        /// </summary>
        public Portal.eSearchRegion FindRegionFilter
        {
            get => (Portal.eSearchRegion)GetValueOrDefault(FindRegionFilterKeyName, (int)FindRegionFilterDefault);
            set => AddOrUpdateValue(FindRegionFilterKeyName, (int)value);
        }
        /// <summary>
        /// Find - Search radius - Map
        /// </summary>
        public Portal.eSearchRegion FindRegionFilterMap
        {
            get => (Portal.eSearchRegion)GetValueOrDefault(FindRegionFilterMapKeyName, (int)FindRegionFilterMapDefault);
            set => AddOrUpdateValue(FindRegionFilterMapKeyName, (int)value);
        }

        /// <summary>
        /// Find - ABOs - Easyroutes scanned on find
        /// </summary>
        public string FindEasyroutesAbos
        {
            get => GetValueOrDefault(FindEasyroutesAbosKeyName, FindEasyroutesAbosDefault);
            set => AddOrUpdateValue(FindEasyroutesAbosKeyName, value);
        }

        /// <summary>
        /// User - Easyshop user login data
        /// </summary>
        public User.Authentification QvShopUser
        {
            get
            {
                string up = GetValueOrDefault(QvShopUserKeyName, string.Empty);
                User.Authentification user = new User.Authentification() { UserPassword64 = up };
                return user;
            }
            set => AddOrUpdateValue(QvShopUserKeyName, value.UserPassword64);
        }

        /// <summary>
        /// SDCard - id
        /// </summary>
        public string SDCardID
        {
            get => GetValueOrDefault(SDCardIDKeyName, SDCardIDDefault);
            set => AddOrUpdateValue(SDCardIDKeyName, value);
        }

        /// <summary>
        /// Routing - Local File (.res)
        /// </summary>
        public string RoutingFileLocal
        {
            get => GetValueOrDefault(RoutingFileLocalKeyName, RoutingFileLocalDefault);
            set => AddOrUpdateValue(RoutingFileLocalKeyName, value);
        }

        /// <summary>
        /// Routing - External Files (.qmr etc)
        /// </summary>
        public string RoutingExternalFiles
        {
            get => GetValueOrDefault(RoutingExternalFilesKeyName, RoutingExternalFilesDefault);
            set => AddOrUpdateValue(RoutingExternalFilesKeyName, value);
        }

        /// <summary>
        /// Routing - Options
        /// </summary>
        public int RouteOptions
        {
            get => GetValueOrDefault(RouteOptionsKeyName, RouteOptionsDefault);
            set => AddOrUpdateValue(RouteOptionsKeyName, value);
        }

        /// <summary>
        /// Share - last state report
        /// </summary>
        public DateTime ShareLastReport
        {
            get => GetValueOrDefault(ShareLastReportKeyName, ShareLastReportDefault);
            set => AddOrUpdateValue(ShareLastReportKeyName, value);
        }

        /// <summary>
        /// Update Check
        /// </summary>
        public DateTime UpdateLastCheck
        {
            get => GetValueOrDefault(UpdateLastCheckKeyName, UpdateLastCheckDefault);
            set => AddOrUpdateValue(UpdateLastCheckKeyName, value);
        }

        /// <summary>
        /// Update - Auto Check
        /// </summary>
        public bool UpdateAutoCheck
        {
            get => GetValueOrDefault(UpdateAutoCheckKeyName, UpdateAutoCheckDefault);
            set => AddOrUpdateValue(UpdateAutoCheckKeyName, value);
        }

        /// <summary>
        /// Route Edit - Display - List collapsed?
        /// </summary>
        public bool RouteListCollapsed
        {
            get => GetValueOrDefault(RouteListCollapsedKeyName, RouteListCollapsedDefault);
            set => AddOrUpdateValue(RouteListCollapsedKeyName, value);
        }


        /// <summary>
        /// Map - Display Compass Control
        /// </summary>
        public bool MapSettingCompass
        {
            get => GetValueOrDefault(MapSettingCompassKeyName, MapSettingCompassDefault);
            set => AddOrUpdateValue(MapSettingCompassKeyName, value);
        }

        /// <summary>
        /// Map - Compass control - Mode: gps only, comnpass only, both
        /// </summary>
        public Declares.CompassControl.eCompassMode CompassMode
        {
            get => (Declares.CompassControl.eCompassMode)GetValueOrDefault(CompassModeKeyName, (int)CompassModeDefault);
            set => AddOrUpdateValue(CompassModeKeyName, (int)value);
        }

        /// <summary>
        /// Navi - auto recalc route on off route positions
        /// </summary>
        public bool NaviAutoRecalc
        {
            get => GetValueOrDefault(NaviAutoRecalcKeyName, NaviAutoRecalcDefault);
            set => AddOrUpdateValue(NaviAutoRecalcKeyName, value);
        }

        /// <summary>
        /// Navi - use built in voice
        /// </summary>
        public bool NaviVoice
        {
            get => GetValueOrDefault(NaviVoiceKeyName, NaviVoiceDefault);
            set => AddOrUpdateValue(NaviVoiceKeyName, value);
       }

        /// <summary>
        /// Navi - built in voice - gender - male/female
        /// </summary>
        public int NaviVoiceGender
        {
            get => GetValueOrDefault(NaviVoiceGenderKeyName, NaviVoiceGenderDefault);
            set => AddOrUpdateValue(NaviVoiceGenderKeyName, value);
        }

        /// <summary>
        /// Route - Auto Naming Mode
        /// </summary>
        public int MobNameMode
        {
            get => GetValueOrDefault(MobNameModeKeyName, MobNameModeDefault);
            set => AddOrUpdateValue(MobNameModeKeyName, value);
        }

        /// <summary>
        /// Route - Auto Naming Format
        /// </summary>
        public string MobNameFormat
        {
            get => GetValueOrDefault(MobNameFormatKeyName, MobNameFormatDefault);
            set => AddOrUpdateValue(MobNameFormatKeyName, value);
        }

        /// <summary>
        /// Route - Auto Naming Format - Number
        /// </summary>
        public int MobNameNextNumber
        {
            get => GetValueOrDefault(MobNameNextNumberKeyName, MobNameNextNumberDefault);
            set => AddOrUpdateValue(MobNameNextNumberKeyName, value);
        }

        /// <summary>
        /// WinRT Local Folder - Access Token
        /// </summary>
        public string LocalFolderToken
        {
            get => GetValueOrDefault(LocalFolderTokenKeyName, LocalFolderTokenDefault);
            set => AddOrUpdateValue(LocalFolderTokenKeyName, value);
        }

        /// <summary>
        /// Geo-Coordinate Format
        /// </summary>
        public Geo.Units.eCoordinatesystem Coordinatesystem
        {
            get => (Geo.Units.eCoordinatesystem)GetValueOrDefault(CoordinatesystemKeyName, (int)CoordinatesystemDefault);
            set => AddOrUpdateValue(CoordinatesystemKeyName, (int)value);
        }

        /// <summary>
        /// Measurement Format
        /// </summary>
        public Geo.Units.eUnits Units
        {
            get => (Geo.Units.eUnits)GetValueOrDefault(UnitsKeyName, (int)UnitsDefault);
            set => AddOrUpdateValue(UnitsKeyName, (int)value);
        }

        /// <summary>
        /// Weather Forecast Mode
        /// </summary>
        public WeatherOnline.eMode WeatherMode
        {
            get => (WeatherOnline.eMode)GetValueOrDefault(WeatherModeKeyName, (int)WeatherModeDefault);
            set => AddOrUpdateValue(WeatherModeKeyName, (int)value);
        }

        /// <summary>
        /// OV - check 1
        /// </summary>
        public bool Check1AdOv
        {
            get => GetValueOrDefault(Check1AdOvKeyName, Check1AdOvDefault);
            set => AddOrUpdateValue(Check1AdOvKeyName, value);
        }

        /// <summary>
        /// Gps / Tracklog Page - Last selected Pivot Item
        /// </summary>
        public int GpsPageLastPivot
        {
            get => GetValueOrDefault(GpsPageLastPivotKeyName, GpsPageLastPivotDefault);
            set => AddOrUpdateValue(GpsPageLastPivotKeyName, value);
        }

        /// <summary>
        /// Find Page - Last selected Pivot Item
        /// </summary>
        public int FindPageLastPivot
        {
            get => GetValueOrDefault(FindPageLastPivotKeyName, FindPageLastPivotDefault);
            set => AddOrUpdateValue(FindPageLastPivotKeyName, value);
        }

        /// <summary>
        /// Live Page - Last selected Pivot Item
        /// </summary>
        public int LivePageLastPivot
        {
            get => GetValueOrDefault(LivePageLastPivotKeyName, LivePageLastPivotDefault);
            set => AddOrUpdateValue(LivePageLastPivotKeyName, value);
        }

        /// <summary>
        /// Find Page - Category Filters - Server
        /// </summary>
        public int OnlineSearchPortalServer
        {
            get => GetValueOrDefault(OnlineSearchPortalServerKeyName, OnlineSearchPortalServerDefault);
            set => AddOrUpdateValue(OnlineSearchPortalServerKeyName, value);
        }

        /// <summary>
        /// Find Page - Category Filters - Categories
        /// </summary>
        public string OnlineSearchPortalCategories
        {
            get => GetValueOrDefault(OnlineSearchPortalCategoriesKeyName, OnlineSearchPortalCategoriesDefault);
            set => AddOrUpdateValue(OnlineSearchPortalCategoriesKeyName, value);
        }

        /// <summary>
        /// QvDownload - Last selected server
        /// </summary>
        public string QvDownloadServerName
        {
            get => GetValueOrDefault(QvDownloadServerNameKeyName, QvDownloadServerNameDefault);
            set => AddOrUpdateValue(QvDownloadServerNameKeyName, value);
        }

        /// <summary>
        /// File Manager - Create missing default dbs
        /// </summary>
        public bool CreateDefaultDbs
        {
            get => GetValueOrDefault(CreateDefaultDbsKeyName, CreateDefaultDbsDefault);
            set => AddOrUpdateValue(CreateDefaultDbsKeyName, value);
        }

        /// <summary>
        /// File Manager - Android - Use external storage for downloaded files (addresses, maps, weather info, etc)
        /// </summary>
        public bool AndroidUseExternalForDownloads
        {
            get => GetValueOrDefault(AndroidUseExternalForDownloadsKeyName, AndroidUseExternalForDownloadsDefault);
            set => AddOrUpdateValue(AndroidUseExternalForDownloadsKeyName, value);
        }

        /// <summary>
        /// Find / Recordlist : display waypoints of this roadbook
        /// </summary>
        public string CurrentRoadbook
        {
            get => GetValueOrDefault(CurrentRoadbookKeyName, CurrentRoadbookDefault);
            set => AddOrUpdateValue(CurrentRoadbookKeyName, value);
        }

        /// <summary>
        /// Search/Address database search in db fields
        /// </summary>
        public Portal.eSearchDbFieldsFlags SearchDbFlags
        {
            get => (Portal.eSearchDbFieldsFlags)GetValueOrDefault(SearchDbFlagsKeyName, (int)SearchDbFlagsDefault);
            set => AddOrUpdateValue(SearchDbFlagsKeyName, (int)value);
        }

        /// <summary>
        /// Search/Online search: search radius in meters
        /// </summary>
        public int FindRadiusMeter
        {
            get => GetValueOrDefault(FindRadiusKeyName, FindRadiusDefault);
            set => AddOrUpdateValue(FindRadiusKeyName, value);
        }

        /// <summary>
        /// Search/Online search: search phrase
        /// </summary>
        public string OnlineSearchPortalPhrase
        {
            get => GetValueOrDefault(OnlineSearchPortalPhraseKeyName, OnlineSearchPortalPhraseDefault);
            set => AddOrUpdateValue(OnlineSearchPortalPhraseKeyName, value);
        }

        /// <summary>
        /// Find - Order By for displayed search results
        /// </summary>
        public Db.Sorting.Mode TableOrderBy
        {
            get => (Db.Sorting.Mode)GetValueOrDefault(TableOrderByKeyName, (int)TableOrderByDefault);
            set => AddOrUpdateValue(TableOrderByKeyName, (int)value);
        }

        /// <summary>
        /// Edit Route - Currently active route
        /// </summary>
        public int ActiveRouteID
        {
            get => GetValueOrDefault(ActiveRouteIDKeyName, ActiveRouteIDDefault);
            set => AddOrUpdateValue(ActiveRouteIDKeyName, value);
        }

        /// <summary>
        ///  Find - sketch - last color
        /// </summary>
        public int SketchColor
        {
            get => GetValueOrDefault(SketchColorKeyName, SketchColorDefault);
            set => AddOrUpdateValue(SketchColorKeyName, value);
        }

        /// <summary>
        /// Cache - Fill - zoom min
        /// </summary>
        public int CacheFillZmin
        {
            get => GetValueOrDefault(CacheFillZminKeyName, CacheFillZminDefault);
            set => AddOrUpdateValue(CacheFillZminKeyName, value);
        }
        /// <summary>
        /// Cache - Fill - zoom max
        /// </summary>
        public int CacheFillZmax
        {
            get => GetValueOrDefault(CacheFillZmaxKeyName, CacheFillZmaxDefault);
            set => AddOrUpdateValue(CacheFillZmaxKeyName, value);
        }
        /// <summary>
        /// Cache - Fill - radius
        /// </summary>
        public int CacheFillRadius
        {
            get => GetValueOrDefault(CacheFillRadiusKeyName, CacheFillRadiusDefault);
            set => AddOrUpdateValue(CacheFillRadiusKeyName, value);
        }
        /// <summary>
        /// Cache - Fill - mode
        /// </summary>
        public int CacheFillMode
        {
            get => GetValueOrDefault(CacheFillModeKeyName, CacheFillModeDefault);
            set => AddOrUpdateValue(CacheFillModeKeyName, value);
        }

        /// <summary>
        /// Map - Map - Scale factor
        /// </summary>
        public float MapScaleFactorF
        {
            get => GetValueOrDefault(MapScaleFactorFKeyName, MapScaleFactorFDefault);
            set => AddOrUpdateValue(MapScaleFactorFKeyName, value);
        }

        /// <summary>
        /// Navi - Map - Mark scale factor
        /// </summary>
        public float MarkScaleFactorF
        {
            get => GetValueOrDefault(MarkScaleFactorFKeyName, MarkScaleFactorFDefault);
            set => AddOrUpdateValue(MarkScaleFactorFKeyName, value);
        }

        /// <summary>
        /// Navi - Torch brightness (i.e. backlight)
        /// </summary>
        public float TorchBrightnessPercent
        {
            get => GetValueOrDefault(TorchBrightnessPercentKeyName, TorchBrightnessPercentDefault);
            set => AddOrUpdateValue(TorchBrightnessPercentKeyName, value);
        }

        /// <summary>
        /// Navi - Scale Factor
        /// </summary>
        public int NaviAutoZoomFactor
        {
            get => GetValueOrDefault(AutoZoomFactorKeyName, AutoZoomFactorDefault);
            set => AddOrUpdateValue(AutoZoomFactorKeyName, value);
        }

        /// <summary>
        /// (Edit Route) - Default Waypoint Styling
        /// </summary>
        public string DefaultStyleNewWaypoints
        {
            get => GetValueOrDefault(DefaultStyleNewWaypointsKeyName, DefaultStyleNewWaypointsDefault);
            set => AddOrUpdateValue(DefaultStyleNewWaypointsKeyName, value);
        }

        /// <summary>
        /// (Edit Route) - Default Route Styling
        /// </summary>
        public string DefaultStyleNewRoutes
        {
            get => GetValueOrDefault(DefaultStyleNewRoutesKeyName, DefaultStyleNewRoutesDefault);
            set => AddOrUpdateValue(DefaultStyleNewRoutesKeyName, value);
        }

        /// <summary>
        /// (GPS) - Default Track Styling
        /// </summary>
        public string DefaultStyleNewTracks
        {
            get => GetValueOrDefault(DefaultStyleNewTracksKeyName, DefaultStyleNewTracksDefault);
            set => AddOrUpdateValue(DefaultStyleNewTracksKeyName, value);
        }
        #endregion prop

        #region abstract functions

        /// <summary>
        /// Add or update a stringsetting with the specified key and value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public abstract void AddOrUpdateValue(string key, string value);

        /// <summary>
        /// Add or update a int32 setting with the specified key and value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public abstract void AddOrUpdateValue(string key, int value);

        /// <summary>
        /// Add or update a boolean value setting with the specified key and value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public abstract void AddOrUpdateValue(string key, bool value);

        /// <summary>
        /// Update or add a Float value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public abstract void AddOrUpdateValue(string key, float value);

        /// <summary>
        /// Update or add a Double value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public abstract void AddOrUpdateValue(string key, double value);

        /// <summary>
        /// Update or add a DateTime value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public abstract void AddOrUpdateValue(string key, DateTime value);

        /// <summary>
        /// Update or add a Coordinate value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public abstract void AddOrUpdateValue(string key, Geo.Coordinate value);

        /// <summary>
        /// Gets the current value or the default that you specify from a string setting
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public abstract string GetValueOrDefault(string key, string defaultValue);

        /// <summary>
        /// Gets the current value or the default that you specify from a int32 setting
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public abstract int GetValueOrDefault(string key, int defaultValue);

        /// <summary>
        /// Gets the current value or the default that you specify from a boolean setting
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public abstract bool GetValueOrDefault(string key, bool defaultValue);

        /// <summary>
        /// Gets the current Float value or a supplied default value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">Default value to return if the key doesn't exist</param>
        public abstract float GetValueOrDefault(string key, float defaultValue);

        /// <summary>
        /// Gets the current Double value or a supplied default value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">Default value to return if the key doesn't exist</param>
        public abstract double GetValueOrDefault(string key, double defaultValue);

        /// <summary>
        /// Gets the current DateTime value or a supplied default value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">Default value to return if the key doesn't exist</param>
        public abstract DateTime GetValueOrDefault(string key, DateTime defaultValue);

        /// <summary>
        /// Gets the current Coordinate value or a supplied default value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">Default value to return if the key doesn't exist</param>
        public abstract Geo.Coordinate GetValueOrDefault(string key, Geo.Coordinate defaultValue);

        #endregion abstractfunctions
    }
}
