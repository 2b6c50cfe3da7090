/*
 * Provides the map-item page of a tabbed editor: a vertical stack with a URL entry and a layer
 * stepper, plus, for vector maps, a render-theme picker, a POI-filter picker and six numeric
 * steppers. The constructor decides once which controls exist and records that in _isCyterix. Show
 * copies the map item's values into the controls, and Save writes them back. Both branch on the
 * same flag, so they touch only controls that were built. Render-theme names are read from the
 * map's own SQLite file during construction.
 */
using BraroTec.Helper;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Localization;
using LanraVia.Db;
using LanraVia.Geo;
using BraroTec.Navi;
using LanraVia.Cyterix;
using System.Threading.Tasks;

namespace BraroTec.Db
{
    public class InfoMap : StackLayout, ITabbedPageControl
    {
        EntryEx txtUrl;
        StepperLabel stepperZoomoffset;
        StepperLabel stepperZoomoffsetPois;
        StepperLabel stepperLayer;
        StepperLabel stepperLineFactor;
        StepperLabel stepperIconFactor;
        StepperLabel stepperFontFactor;
        StepperLabel stepperAreaTransparency;

        OptionPicker<string> pickRendertheme;
        OptionPicker<Pois.PoiGroup> pickPoifilter;
        /// <summary>
        /// True only when the map is a vector map and its file was found in app data; it guards
        /// every access to the vector-only controls, which stay null otherwise.
        /// </summary>
        bool _isCyterix;


        public IMarkEx Markex { get; set; }
        /// <summary>
        /// Requires Markex to be a MapEx whose Mark is a MapItem; it is re-evaluated on every
        /// access, so it follows a later change of Markex.
        /// </summary>
        MapItem _map { get { return (Markex as MapEx).Mark as MapItem; } }

        public InfoMap (IMarkEx markex)
        {
            Markex = markex;

            txtUrl = new EntryEx()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            this.Children.Add(new Label() { Style = Styles.QvmTextLabelStyle, Text = "Url" });
            this.Children.Add(txtUrl);

            stepperLayer = new StepperLabel(0, 10000, 1, "Layer: ", 150);
            this.Children.Add(stepperLayer);

            _isCyterix = _map.IsCyterix;
            if (_isCyterix)
            {
                this.Children.Add(Styles.HeaderBar("QV Vector Map"));

                List<string> allThemes = null;
                string filename = App.AllMyData.FilenameInData(_map.Url);
                if (filename != null)
                {
                    // The database is opened only to list theme names and is disposed right after,
                    // so no connection stays open while the page is shown.
                    VectorMap cyterix = new VectorMap(App.AllMyData.OpenNewSqliteDb(filename, true));
                    allThemes = cyterix.GetAllRenderThemeNames();
                    cyterix.Dispose();
                }
                else
                {
                    // Without a local file the theme list cannot be read, so the flag is cleared
                    // and construction stops after the header bar; Show and Save then handle only
                    // URL and layer.
                    _isCyterix = false;
                    return;
                }

                pickRendertheme = new OptionPicker<string>("Render theme", 120, 0);
                pickRendertheme.Values = allThemes;
                this.Children.Add(pickRendertheme);

                pickPoifilter = new OptionPicker<Pois.PoiGroup>("POI filter", 120, 0);
                var poiGroups = Pois.GetForSelection(true);
                pickPoifilter.ValueLabels = Pois.GetForSelectionString(poiGroups);
                pickPoifilter.Values = poiGroups;
                this.Children.Add(pickPoifilter);

                stepperZoomoffset = new StepperLabel(-5, 5, 1, "Zoom offset: ", 150);
                stepperZoomoffsetPois = new StepperLabel(-5, 5, 1, "Zoom offset poi: ", 150);
                stepperLineFactor = new StepperLabel(0.1, 5, 0.1, "Factor line width: ", 150);
                stepperFontFactor = new StepperLabel(0.1, 5, 0.1, "Factor font size: ", 150);
                stepperIconFactor = new StepperLabel(0.1, 5, 0.1, "Factor poi size: ", 150);
                stepperAreaTransparency = new StepperLabel(0, 1, 0.1, "Area transparency: ", 150);
                this.Children.Add(stepperZoomoffset);
                this.Children.Add(stepperZoomoffsetPois);
                this.Children.Add(stepperLineFactor);
                this.Children.Add(stepperFontFactor);
                this.Children.Add(stepperIconFactor);
                this.Children.Add(stepperAreaTransparency);

            }
        }



        public void InitView() { }

        public void Show()
        {
            txtUrl.Text = _map.Url;
            stepperLayer.Value = _map.Layer;
            if (_isCyterix)
            {
                VecmapSettings settings = _map.Vecmapsettings;
                stepperZoomoffset.Value = settings.ZoomOffset;
                stepperZoomoffsetPois.Value = settings.ZoomOffsetPois;
                // Settings are single-precision, so 1.2f arrives as 1.2000000476837158; rounding
                // to one decimal gives 1.2 and keeps the value on the stepper's 0.1 grid.
                stepperLineFactor.Value = Math.Round(settings.LineFactor, 1);
                stepperIconFactor.Value = Math.Round(settings.IconFactor, 1);
                stepperFontFactor.Value = Math.Round(settings.FontFactor, 1);
                stepperAreaTransparency.Value = Math.Round(settings.AreaTransparency, 1);

                pickRendertheme.SelectedItem = settings.RenderTheme;
                // The stored int is reinterpreted as the PoiGroup enum; Save performs the reverse
                // cast.
                pickPoifilter.SelectedItem = (Pois.PoiGroup)settings.PoiGroupsVisible;
            }
        }


        public async Task<bool> Save()
        {
            _map.Url = txtUrl.Text;
            _map.Layer = (int)stepperLayer.Value;
            if (_isCyterix)
            {
                // A fresh settings object replaces the old one, so every field comes from the
                // controls; the int casts truncate, which loses nothing because those steppers
                // move in whole steps.
                VecmapSettings settings = new VecmapSettings();
                settings.ZoomOffset = (int)stepperZoomoffset.Value;
                settings.ZoomOffsetPois = (int)stepperZoomoffsetPois.Value;
                settings.LineFactor = (float)stepperLineFactor.Value;
                settings.IconFactor = (float)stepperIconFactor.Value;
                settings.FontFactor = (float)stepperFontFactor.Value;
                settings.AreaTransparency = (float)stepperAreaTransparency.Value;
                settings.RenderTheme = pickRendertheme.SelectedItem;
                settings.PoiGroupsVisible = (int)pickPoifilter.SelectedItem;
                _map.Vecmapsettings = settings;
            }
            // No validation happens: the URL text and stepper values are accepted as they are.
            return true;
        }


        public void Help() { }

        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            // Map info handles no tabbed-page commands, so every command reports unhandled.
            return false;
        }
    }
}
