/*
 * Builds a scrolling settings screen where every control starts from App.Settings and writes
 * straight back to it from its change handler, so there is no save or cancel step. The
 * constructors create one vertical StackLayout, call the section builders in a fixed order, and
 * then wrap the stack in a ScrollView as the page content. Each section builder appends a header
 * bar and its controls. A second constructor builds only the search options. Some handlers do more
 * than store: coordinate system and units re-initialise at once, mark scale reloads the map, and
 * language asks for a restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using BraroTec.Helper;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Portal;
using LanraVia.Live.Azure;
using System.Runtime.CompilerServices;


namespace BraroTec
{
    public class MainSettingsPage : ContentPage
    { 
        /// <summary>
        /// Shared container that every section builder appends to. It must be assigned before any
        /// section method runs, and the order of the section calls decides the order on screen.
        /// </summary>
        StackLayout stack;
        /// <summary>
        /// Default widths, 150 and 120, passed to the pickers. FindSection and NewWpsSection
        /// declare locals with the same names, so these fields have no effect there.
        /// </summary>
        int w1, w2;
        public MainSettingsPage()
            :base()
        {
            w1 = 150;
            w2 = 120;
            this.Title = LanraVia.Localization.AppResources.MainSettingsPageTitle;

            stack = new StackLayout() { Orientation = StackOrientation.Vertical, Padding = 4 };

            // Sections appear in exactly this order because each one appends to stack, so moving a
            // call moves its block on the page.
            UnitsSection();
            GpsSection();
            NaviSection();
            FindSection(LanraVia.Portal.eSearchMode.Map);
            MapSection();
            KeySection();
            NewWpsSection();
            DbSection();

            // Only Android gets an extra section with content. Windows calls a method that adds
            // nothing, and other platforms add no extra section.
            switch (Device.OS)
            {
                case TargetPlatform.Android:
                    this.AndroidSdcardSection();
                    break;
                case TargetPlatform.Windows:
                    this.WindowsQvmFolderSection();
                    break;
            }


            // Content is assigned after all children are added, so the ScrollView wraps the
            // finished stack.
            this.Content = new ScrollView() { Content = stack };
        }
        /// <summary>
        /// Search-only variant that uses the same widths and container but builds just the find
        /// options, titled with the find options text.
        /// </summary>
        public MainSettingsPage(eSearchMode mode)
        : base()
        {
            w1 = 150;
            w2 = 120;
            this.Title = LanraVia.Localization.AppResources.FindOptions;

            stack = new StackLayout() { Orientation = StackOrientation.Vertical, Padding = 4 };

            this.FindSection(mode);

            this.Content = new ScrollView() { Content = stack };
        }

        /// <summary>
        /// Adds two groups under separate headers: general search settings (radius and fields) and
        /// settings for searching from the map page (databases and region). Every picker pairs
        /// ValueLabels and Values by index, so both lists must keep the same length and order.
        /// </summary>
        private void FindSection(LanraVia.Portal.eSearchMode mode)
        {
            // Local widths hide the fields, giving a narrower caption and a wider picker in this
            // section only.
            int w1 = 100, w2 = 200;
            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.FindOptions));

            var vRadius = new BraroTec.Helper.OptionPicker<int>("Radius km", w1, w2);
            vRadius.Values = new List<int> { 2, 10, 50, 500, 5000 };
            // The setting is kept in meters while the picker works in kilometers, and integer
            // division truncates. For example, 10000 m gives 10 and 2500 m gives 2, while 1500 m
            // gives 1, which is not among the offered values.
            vRadius.SelectedItem = App.Settings.FindRadiusMeter / 1000;
            // Converts back to meters, so picking 50 stores 50000. The largest choice, 5000, gives
            // 5000000, well within int range.
            vRadius.OnNewValue += (newvalue) => { App.Settings.FindRadiusMeter = newvalue * 1000; };

            var vWhich = new BraroTec.Helper.OptionPicker<LanraVia.Portal.eSearchDbFieldsFlags>(LanraVia.Localization.AppResources.FindWhichFields, w1, w2);
            // "Name + Info" is paired with Name | Info by its position in the Values list below.
            vWhich.ValueLabels = new List<string> { "Name", "Info", "Name + Info" };
            vWhich.Values = new List<eSearchDbFieldsFlags> { eSearchDbFieldsFlags.Name, eSearchDbFieldsFlags.Info, eSearchDbFieldsFlags.Name | eSearchDbFieldsFlags.Info };
            vWhich.SelectedItem = App.Settings.SearchDbFlags;
            vWhich.OnNewValue += (newvalue) => { App.Settings.SearchDbFlags = newvalue; };


            this.stack.Children.Add(vRadius);
            this.stack.Children.Add(vWhich);

            // The header is the find options caption followed by the map page title, which
            // separates the map-page search settings from the general ones above.
            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.FindOptions + " " + LanraVia.Localization.AppResources.MapPageTitle));

            var de = new OptionPicker<LanraVia.Portal.eSearchInWhichDbsMappage>(LanraVia.Localization.AppResources.FindWhere, w1, w2);
            // The four labels are paired by index with All, Databases, OnlineOsm and CurrentMap.
            de.ValueLabels = new List<string> { LanraVia.Localization.AppResources.TextAll, LanraVia.Localization.AppResources.DatabasesText, "Online OSM", LanraVia.Localization.AppResources.CurrentMap };
            de.Values = new List<eSearchInWhichDbsMappage> { eSearchInWhichDbsMappage.All, eSearchInWhichDbsMappage.LocalDbs, eSearchInWhichDbsMappage.OnlinePortal, eSearchInWhichDbsMappage.CurrentMap };
            de.SelectedItem = App.Settings.FindDbFilterMappage;
            de.OnNewValue += (newvalue) => { App.Settings.FindDbFilterMappage = newvalue; };

            var vs = new BraroTec.Helper.OptionPicker<eSearchRegion>("Region", w1, w2);
            vs.ValueLabels = new List<string> { LanraVia.Localization.AppResources.FindAreaMapdetail, LanraVia.Localization.AppResources.FindAreaCursor, LanraVia.Localization.AppResources.FindAreaLocation };
            vs.Values = new List<eSearchRegion> { eSearchRegion.CurrentMapDetail, eSearchRegion.RadiusAroundMapCursor, eSearchRegion.RadiusAroundMyLocation };
            vs.SelectedItem = App.Settings.FindRegionFilterMap;
            vs.OnNewValue += (newvalue) => { App.Settings.FindRegionFilterMap = newvalue; };

            this.stack.Children.Add(de);
            this.stack.Children.Add(vs);
        }



        //
        //=== App
        //

        private void UnitsSection()
        {
            // The language and coordinate pickers use the wider width w2 + 50, which is 170 with
            // the field values.
            var vLanguage = new BraroTec.Helper.OptionPicker<string>("Sprache/Language", w1, w2 + 50);
            vLanguage.ValueLabels = new List<string> { "Automatic", "Deutsch", "English" };
            // Each code is matched to the label at the same position, so the first label
            // "Automatic" goes with the first value.
            vLanguage.Values = new List<string> { "", "de", "en" };
            vLanguage.SelectedItem = App.Settings.UILanguage;
            // Only the setting is stored here and nothing is re-initialised, so the user is asked
            // to restart. The message is given the UILanguage caption followed by "=" and the new
            // code, such as "=de".
            vLanguage.OnNewValue += (newvalue) => { App.Settings.UILanguage = newvalue; RestartAppMessage(LanraVia.Localization.AppResources.UILanguage +  "=" + App.Settings.UILanguage); };

            var oCoo = new BraroTec.Helper.OptionPicker<LanraVia.Geo.Units.eCoordinatesystem>(LanraVia.Localization.AppResources.SelectCoordinateSystems, w1, w2 + 50);
            oCoo.Values = new List<LanraVia.Geo.Units.eCoordinatesystem> { LanraVia.Geo.Units.eCoordinatesystem.WGS84geoDecimal2, LanraVia.Geo.Units.eCoordinatesystem.WGS84geoDecimal5, LanraVia.Geo.Units.eCoordinatesystem.WGS84geoSex,
                LanraVia.Geo.Units.eCoordinatesystem.WGS84geoDegree, LanraVia.Geo.Units.eCoordinatesystem.WGS84utmZone, LanraVia.Geo.Units.eCoordinatesystem.WGS84utmdef,
                LanraVia.Geo.Units.eCoordinatesystem.ETRS89etrs2lhdef, LanraVia.Geo.Units.eCoordinatesystem.UTM317N,
                LanraVia.Geo.Units.eCoordinatesystem.Magellan};

            oCoo.SelectedItem = App.Settings.Coordinatesystem;
            // Stores first, then passes the stored value to Coordinatesystems.Init, so the new
            // system takes effect without a restart and stays in step with the settings.
            oCoo.OnNewValue += (newvalue) =>
            {
                App.Settings.Coordinatesystem = newvalue;
                LanraVia.Geo.Coordinatesystems.Init(App.Settings.Coordinatesystem);
            };

            var oUnits = new BraroTec.Helper.OptionPicker<LanraVia.Geo.Units.eUnits>(LanraVia.Localization.AppResources.SettingUnits, w1, w2);
            oUnits.Values = new List<LanraVia.Geo.Units.eUnits> { LanraVia.Geo.Units.eUnits.International, LanraVia.Geo.Units.eUnits.American, LanraVia.Geo.Units.eUnits.Myanmar };
            oUnits.SelectedItem = App.Settings.Units;
            // Same pattern as coordinates: store the value, then call Units.Init with the stored
            // value.
            oUnits.OnNewValue += (newvalue) =>
            {
                App.Settings.Units = newvalue;
                LanraVia.Geo.Units.Init(App.Settings.Units);
            };

            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.SettingUnits));
            this.stack.Children.Add(vLanguage);
            this.stack.Children.Add(oCoo);
            this.stack.Children.Add(oUnits);
        }

        /// <summary>
        /// Fills the placeholder of the localized restart prompt with m and shows it through
        /// HelperXF.Message with an empty second argument.
        /// </summary>
        private void RestartAppMessage(string m)
        { 
            HelperXF.Message(String.Format(LanraVia.Localization.AppResources.SettingsRestartApp, m), "");
        }


        //
        //=== GPS
        //

        private void GpsSection()
        {
            // Both checkboxes mirror a boolean setting one to one, and each handler writes the new
            // state immediately.
            ImageTextCheckbox vScr = new ImageTextCheckbox(LanraVia.Localization.AppResources.SettingsScreenOn, "checked_");
            vScr.Checked = App.Settings.NoPowerSave;
            vScr.OnCheckedChanged += (newvalue) => { App.Settings.NoPowerSave = newvalue; };

            ImageTextCheckbox oAdr = new ImageTextCheckbox(LanraVia.Localization.AppResources.SettingsAutoCenter, "checked_");
            oAdr.Checked = App.Settings.AutoCenterLocation;
            oAdr.OnCheckedChanged += (newvalue) => { App.Settings.AutoCenterLocation = newvalue; };

            OptionPicker<int> oTrackRes = new OptionPicker<int>(LanraVia.Localization.AppResources.TracklogResolution, w1, w2);
            oTrackRes.ValueLabels = new List<string>{LanraVia.Localization.AppResources.TracklogResolutionLow, LanraVia.Localization.AppResources.TracklogResolutionMed, LanraVia.Localization.AppResources.TracklogResolutionFull };
            // The resolution values are paired by position with the low, medium and full labels,
            // so full resolution stores 0 and low stores 75.
            oTrackRes.Values = new List<int>{75,50,0};
            oTrackRes.SelectedItem = App.Settings.TracklogResolution;
            oTrackRes.OnNewValue += (newvalue) => { App.Settings.TracklogResolution = newvalue; };


            // Controls are created first and added only here under the header, so this block sets
            // their order on screen.
            this.stack.Children.Add(Styles.HeaderBar("GPS"));
            this.stack.Children.Add(vScr);
            this.stack.Children.Add(oAdr);
            this.stack.Children.Add(oTrackRes);
        }


        //
        //=== Navigation
        //

        private void NaviSection()
        {

            // Checkboxes here are added in a different order from their creation. The block at the
            // end decides the screen order, with shortened instructions first.
            ImageTextCheckbox oMsg = new ImageTextCheckbox(LanraVia.Localization.AppResources.SettingsNaviAutoRecalc, "checked_");
            oMsg.Checked = App.Settings.NaviAutoRecalc;
            oMsg.OnCheckedChanged += (newvalue) => { App.Settings.NaviAutoRecalc = newvalue; };

            ImageTextCheckbox oAZ = new ImageTextCheckbox("Auto zoom", "checked_");
            // Auto zoom is stored as a factor but shown as on/off, and any factor above 0 shows as
            // checked. Toggling writes only 1 or 0, so a stored factor of 2 appears checked but
            // becomes 1 once the box is unchecked and checked again.
            oAZ.Checked = App.Settings.NaviAutoZoomFactor > 0;
            oAZ.OnCheckedChanged += (newvalue) => { App.Settings.NaviAutoZoomFactor = newvalue ? 1 : 0; };

            ImageTextCheckbox oVoi = new ImageTextCheckbox(LanraVia.Localization.AppResources.SettingsNaviVoice, "checked_");
            oVoi.Checked = App.Settings.NaviVoice;
            oVoi.OnCheckedChanged += (newvalue) => { App.Settings.NaviVoice = newvalue; };

            ImageTextCheckbox oMsg2 = new ImageTextCheckbox(LanraVia.Localization.AppResources.SettingsNaviShortenedInstructions, "checked_");
            // The checkbox is the inverse of NaviShowFullInstructions both when read and when
            // written, so checked means full instructions are off.
            oMsg2.Checked = ! App.Settings.NaviShowFullInstructions;
            oMsg2.OnCheckedChanged += (newvalue) => { App.Settings.NaviShowFullInstructions = !newvalue; };

            OptionPicker<float> oInfoFS = new OptionPicker<float>(LanraVia.Localization.AppResources.NaviFontSizeFactor, w1, w2);
            oInfoFS.ValueLabels = new List<string> { "XS", "S", "M", "L", "XL" };
            // Five size factors are paired with XS to XL by index, with M at 1.4. The map scale
            // picker below uses different factors for the same labels.
            oInfoFS.Values = new List<float> { 0.75f, 1f, 1.4f, 1.8f, 2.2f };
            oInfoFS.SelectedItem = App.Settings.NaviInfoSizeFactor;
            oInfoFS.OnNewValue += (newvalue) => { App.Settings.NaviInfoSizeFactor = newvalue; };

            // This picker uses a fixed width of 150 instead of w2.
            OptionPicker<string> oSym = new OptionPicker<string>(LanraVia.Localization.AppResources.NaviSymbol, w1, 150);
            oSym.ValueLabels = new List<string> {"QV default", LanraVia.Localization.AppResources.ColorBlack + "-" + LanraVia.Localization.AppResources.ColorWhite, LanraVia.Localization.AppResources.ColorRed + "-" + LanraVia.Localization.AppResources.ColorWhite,
                LanraVia.Localization.AppResources.NaviSymbolTip + " " + LanraVia.Localization.AppResources.ColorRed + "-" + LanraVia.Localization.AppResources.ColorWhite, LanraVia.Localization.AppResources.NaviSymbolTip + " Orange" };
            // These symbol names are stored as they are in NaviMyLocationSymbol. Label and value
            // lists must stay aligned, so the second label, black-white, pairs with
            // arrow_black_white.
            oSym.Values = new List<string> { "arrow_orange", "arrow_black_white", "arrow_red_white", "arrow_tip_red_white", "arrow_tip_orange" };
            oSym.SelectedItem = App.Settings.NaviMyLocationSymbol;
            oSym.OnNewValue += (newvalue) => { App.Settings.NaviMyLocationSymbol = newvalue; };



            this.stack.Children.Add(Styles.HeaderBar("Navigation"));
            this.stack.Children.Add(oMsg2);
            this.stack.Children.Add(oMsg);
            this.stack.Children.Add(oAZ);
            this.stack.Children.Add(oVoi);
            this.stack.Children.Add(oInfoFS);
            this.stack.Children.Add(oSym);

        }
     
        //
        //===  Map
        //

        private void MapSection()
        {
            // The heading-up checkbox is created and wired on every platform but is added to the
            // page only when RuntimePlatform is not "Windows", so this setting cannot be changed
            // here on Windows.
            ImageTextCheckbox oHead = new ImageTextCheckbox(LanraVia.Localization.AppResources.MapSettingHeadingUp, "checked_");
            oHead.Checked = App.Settings.MapSettingHeadingUp;
            oHead.OnCheckedChanged += (newvalue) => { App.Settings.MapSettingHeadingUp = newvalue; };

            ImageTextCheckbox oAdr = new ImageTextCheckbox(LanraVia.Localization.AppResources.MapSettingsCursorAddress, "checked_");
            oAdr.Checked = App.Settings.MapSettingsCursorAddress;
            oAdr.OnCheckedChanged += (newvalue) => { App.Settings.MapSettingsCursorAddress = newvalue; };

            ImageTextCheckbox oCoords = new ImageTextCheckbox(LanraVia.Localization.AppResources.MapSettingsDisplayCenterCoords, "checked_");
            oCoords.Checked = App.Settings.MapSettingsDisplayCenterCoords;
            oCoords.OnCheckedChanged += (newvalue) => { App.Settings.MapSettingsDisplayCenterCoords = newvalue; };

            ImageTextCheckbox oStat = new ImageTextCheckbox(LanraVia.Localization.AppResources.StatusBarVisible, "checked_");
            oStat.Checked = App.Settings.StatusBarVisible;
            oStat.OnCheckedChanged += (newvalue) => { App.Settings.StatusBarVisible = newvalue; };

            ImageTextCheckbox oWifi = new ImageTextCheckbox(LanraVia.Localization.AppResources.ParamTileWifi, "checked_");
            oWifi.Checked = App.Settings.TileDownloadNeedWifi;
            oWifi.OnCheckedChanged += (newvalue) => { App.Settings.TileDownloadNeedWifi = newvalue; };

            ImageTextCheckbox oInfo = new ImageTextCheckbox("Show debug infos", "checked_");
            oInfo.Checked = App.Settings.MapSettingDebugInfo;
            oInfo.OnCheckedChanged += (newvalue) => { App.Settings.MapSettingDebugInfo = newvalue; };


            OptionPicker<float> oMFS = new OptionPicker<float>(LanraVia.Localization.AppResources.MarkScaleHint, w1, w2);
            oMFS.ValueLabels = new List<string> { "XS", "S", "M", "L", "XL" };
            // Map mark factors run from 0.5 to 2 and are paired with XS to XL, so M stores 1.
            oMFS.Values = new List<float> { 0.5f, 0.75f, 1f, 1.5f, 2f };
            oMFS.SelectedItem = App.Settings.MarkScaleFactorF;
            oMFS.OnNewValue += (newvalue) =>
            {
                // The factor is stored before ReLoadAll runs, so the reload can read the new value
                // from the settings.
                App.Settings.MarkScaleFactorF = newvalue;
                Maps.MapPage.ReLoadAll();
            };


            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.MapPageTitle));
            if (Device.RuntimePlatform != "Windows") this.stack.Children.Add(oHead);
            this.stack.Children.Add(oAdr);
            this.stack.Children.Add(oCoords);
            this.stack.Children.Add(oStat);
            this.stack.Children.Add(oWifi);
            this.stack.Children.Add(oInfo);

            // Mark scale gets its own header placed after the map checkboxes.
            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.MapScale));
            this.stack.Children.Add(oMFS);
        }

        //
        //===  Databases
        //

        private void DbSection()
        {
            // A single checkbox mirrors CreateDefaultDbs one to one.
            ImageTextCheckbox oDef = new ImageTextCheckbox(LanraVia.Localization.AppResources.SettingCreateDefaultDbs, "checked_");
            oDef.Checked = App.Settings.CreateDefaultDbs;
            oDef.OnCheckedChanged += (newvalue) => { App.Settings.CreateDefaultDbs = newvalue; };

            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.DatabaseText));
            this.stack.Children.Add(oDef);

        }


        //
        //=== Key, Account
        //

        private void KeySection()
        {
            // Builds a map export key button, then two rows that pair a caption with an account
            // button, one for the shop and one for the portal.
            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.TextKeys));

            Button b1 = new Button()
            {
                Text = LanraVia.Localization.AppResources.QvKeyMapexport,
                HorizontalOptions = LayoutOptions.Start
            };
            b1.Clicked += async (s, e) =>
            {
                // A random key is generated and stored before the dialog opens, so the input is
                // pre-filled. The generated key stays in the settings even if the dialog returns
                // nothing.
                if (string.IsNullOrEmpty(App.Settings.QmzKey))
                {
                    App.Settings.QmzKey = HelperAzure.CreateRandomKey();
                }
                string text1 = await Helper.AskInputPage.EnterName("", LanraVia.Localization.AppResources.QvKeyMapexportHint, App.Settings.QmzKey, null);
                // Null or empty input leaves the current key unchanged, so the key cannot be
                // cleared from here.
                if (!string.IsNullOrEmpty(text1))
                {
                    App.Settings.QmzKey = text1;
                }
            };

            // A horizontal row with a 180-wide caption followed by the login button. The portal
            // row below uses the same layout, so the two buttons line up.
            StackLayout slM = new StackLayout() { Orientation = StackOrientation.Horizontal, Padding = 5 };

            Label lM = new Label() { Text = LanraVia.Localization.AppResources.QvShopMyMaps + ": ", Style = Styles.QvmTextLabelStyle, WidthRequest = 180 };
            Button bM = new Button()
            {
                Text = LanraVia.Localization.AppResources.QvShopAccount,
                HorizontalOptions = LayoutOptions.Start
            };
            bM.Clicked += async (s, e) =>
            {
                await LoginQVShop();
            };

            slM.Children.Add(lM);
            slM.Children.Add(bM);




            StackLayout slTF = new StackLayout() { Orientation = StackOrientation.Horizontal, Padding = 5 };
            Label lTF = new Label() { Text = "easyROUTES-Portal: ", Style = Styles.QvmTextLabelStyle, WidthRequest = 180 };
            Button bTF = new Button()
            {
                Text = LanraVia.Localization.AppResources.QvShopAccount,
                HorizontalOptions = LayoutOptions.Start
            };
            bTF.Clicked += async (s, e) =>
            {
                await LoginTF();
            };

            slTF.Children.Add(lTF);
            slTF.Children.Add(bTF);

            // The export button goes first, then the shop row, then the portal row.
            this.stack.Children.Add(b1);
            this.stack.Children.Add(slM);

            this.stack.Children.Add(slTF);
        }

  
        /// <summary>
        /// Public and static, so it can be used without this page. It asks for credentials
        /// pre-filled with the current FindEasyroutesAbos value and overwrites that value only when
        /// the result is non-empty, so empty input keeps the old one.
        /// </summary>
        public static async Task LoginTF()
        {
            string text2 = await Helper.AskInputPage.EnterUserPassword("easyROUTES-Portal", LanraVia.Localization.AppResources.TourenfahrerAboInput, App.Settings.FindEasyroutesAbos);
            if (!string.IsNullOrEmpty(text2))
            {
                App.Settings.FindEasyroutesAbos = text2;
            }
        }

        /// <summary>
        /// Asks for shop authentication pre-filled with the stored user. It returns true only after
        /// a non-null result has been stored and DownloadMapsPage.ClearInstance called; otherwise
        /// it returns false and leaves the settings untouched.
        /// </summary>
        public static async Task<bool> LoginQVShop()
        {


            var auth = await Helper.AskInputPage.EnterAuthentification(
                LanraVia.Localization.AppResources.QvShopMyMaps, 
                LanraVia.Localization.AppResources.QvShopHint1, 
                App.Settings.QvShopUser);
            if (auth != null)
            {
                App.Settings.QvShopUser = auth;
                // Called only after the new user is stored, so the settings already hold that user
                // when ClearInstance runs.
                Find.DownloadMapsPage.ClearInstance();
                return true;
            }
            return false;

        }

        //
        //=== New Wps
        //

        private void NewWpsSection()
        {
            // Local widths shadow the fields, with 80 for captions and 200 for the picker and
            // entry boxes.
            int w1 = 80;
            int w2 = 200;

            StackLayout st1a = new StackLayout() { Orientation = StackOrientation.Horizontal };
            StackLayout st2a = new StackLayout() { Orientation = StackOrientation.Horizontal };

            StackLayout st4 = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 6, IsVisible = false };




            OptionPicker<int> oMode = new OptionPicker<int>("Name", w1, w2);
            oMode.ValueLabels = new List<string>() { LanraVia.Localization.AppResources.ParameterDate, LanraVia.Localization.AppResources.ParamNumber };
            // Mode 0 pairs with the date label and mode 1 with the number label. The next-number
            // and format rows are shown for mode 1 by the handler below.
            oMode.Values = new List<int> { 0, 1 };

            // The handler is attached before SelectedItem is set, unlike the other pickers. The
            // two rows start visible by default and change only inside this handler, so their
            // initial visibility depends on whether assigning SelectedItem raises OnNewValue.
            oMode.OnNewValue += (newvalue) =>
            {
                App.Settings.MobNameMode = newvalue;
                st1a.IsVisible = (newvalue == 1);
                st2a.IsVisible = (newvalue == 1);
            };
            oMode.SelectedItem = App.Settings.MobNameMode;

            // The next number is shown as text and parsed back on every change.
            EntryEx oNext = new EntryEx() { Text = App.Settings.MobNameNextNumber.ToString(), Keyboard = Keyboard.Numeric, WidthRequest = w2 };
            // Only text that int.TryParse accepts is stored. "12a", an empty box or an
            // out-of-range number such as 99999999999 is ignored and the last valid number stays,
            // while "-3" parses and is stored.
            oNext.TextChanged += (s, e) => { int n; if (int.TryParse(e.NewTextValue, out n)) App.Settings.MobNameNextNumber = n; };

            EntryEx oFormat = new EntryEx() { Text = App.Settings.MobNameFormat, WidthRequest = w2 };
            // Every edit is stored at once, including an empty format.
            oFormat.TextChanged += (s, e) => { App.Settings.MobNameFormat = e.NewTextValue; };


            st1a.Children.Add(new Label() { Text = LanraVia.Localization.AppResources.ParamNext, VerticalOptions = LayoutOptions.Center, WidthRequest = w1, Style = Styles.QvmTextLabelStyle });
            st1a.Children.Add(oNext);


            st2a.Children.Add(new Label() { Text = "Format", VerticalOptions = LayoutOptions.Center, WidthRequest = w1, Style = Styles.QvmTextLabelStyle });
            st2a.Children.Add(oFormat);


            // Added in this order: header, mode picker, number row, format row, then st4.
            this.stack.Children.Add(Styles.HeaderBar(LanraVia.Localization.AppResources.TextNewWp));
            this.stack.Children.Add(oMode);
            this.stack.Children.Add(st1a);
            this.stack.Children.Add(st2a);
            this.stack.Children.Add(st4);

        }

        private void AndroidSdcardSection()
        {
            // Shows the alternate storage root, or the localized none text when that root is null
            // or empty.
            Label l0 = new Label() { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.AndroidSdcard1 + "\n" +  (String.IsNullOrEmpty(App.HelperOS.AlternateStorageRoot) ? LanraVia.Localization.AppResources.TextNone : App.HelperOS.AlternateStorageRoot) };
            // The second label shows the current data root folder.
            Label l4 = new Label() { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.AndroidSdcard2 + "\n" + App.AllMyData.RootFolder };

            ImageTextCheckbox s5 = new ImageTextCheckbox(LanraVia.Localization.AppResources.AndroidSdcard3, "checked_");
            s5.Checked = App.Settings.AndroidUseExternalForDownloads;
            s5.OnCheckedChanged += (newvalue) => { App.Settings.AndroidUseExternalForDownloads = newvalue; };

            // With no alternate storage root, all three controls are disabled but still added, so
            // the section stays visible as information.
            if (String.IsNullOrEmpty(App.HelperOS.AlternateStorageRoot))
            {
                l0.IsEnabled = false;
                l4.IsEnabled = false;
                s5.IsEnabled = false;
            }

            // On screen the alternate root label comes first, then the external-download checkbox,
            // then the root folder label.
            this.stack.Children.Add(Styles.HeaderBar("Android 4.4+ ext. SD-Card"));
            this.stack.Children.Add(l0);
            this.stack.Children.Add(s5);
            this.stack.Children.Add(l4);
        }
        private void WindowsQvmFolderSection()
        { }
    }
}
