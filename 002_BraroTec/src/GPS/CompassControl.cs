/*
 * Shows a compass needle that turns with the heading reported by an ICompassListener from the
 * DependencyService. The constructor gets the listener and subscribes to NorthChanged when a
 * compass exists. OnAppearing and OnDisappearing then switch the listener and that subscription on
 * and off through Active. Rose lazily builds the needle over a dial, and in map mode MapHeading
 * turns the dial separately. _compass_NorthChanged stores each reading and rotates the needle, and
 * outside map mode it writes the readings to lblInfo.
 */
using System;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Localization;
using LanraVia.Gps;
using LanraVia.Geo;
using LanraVia.Db;
using BraroTec.Db;
using System.Threading.Tasks;
using BraroTec.Helper;


namespace BraroTec.GPS
{
    public class CompassControl : ContentPage, ITabbedPageControl
    {
        #region -------- variable declaration ---------------

        Image imgCompassRose = null;
        Image imgCompassMap = null;
        Image imgZeiger;

        /// <summary>
        /// Set once in the constructor; it picks the map images in Rose and turns off the text
        /// readout in _compass_NorthChanged.
        /// </summary>
        bool _mapMode;

        double _magNorth, _trueNorth, _accuracity;

        ICompassListener _compass = null;

        #endregion


        public CompassControl(bool mapmode)
        {
            this.Title = AppResources.TextCompass;

            this.Icon = (FileImageSource)HelperXF.IconFileName("compass");

            _mapMode = mapmode;

            // create compass object
            _compass = DependencyService.Get<ICompassListener>();

            // Without a compass no handler is attached, and InitView shows the missing-compass
            // text instead.
            if (_compass.HasCompass)
                _compass.NorthChanged += _compass_NorthChanged;
            // else nothing - we will show message later
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Active = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Active = false;
        }

        public bool Active 
        {
            set
            {
                // The listener is switched even without a compass, but the handler is only touched
                // when one exists.
                _compass.Active = value;
                if (_compass.HasCompass)
                {
                    // Removing before adding keeps at most one subscription: the constructor adds
                    // one, each OnAppearing removes and re-adds it, and OnDisappearing leaves it
                    // removed.
                    _compass.NorthChanged -= _compass_NorthChanged;
                    if (value)
                        _compass.NorthChanged += _compass_NorthChanged;
                }
            }
        }


        public void InitView()
        {
            if (this.Content == null)
            {
                StackLayout sl = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 12 };

                lblInfo = new Label { HorizontalOptions = LayoutOptions.Start};
                lblInfo.Style = Styles.QvmTextLabelStyle;
                sl.Children.Add(lblInfo);

                if (_compass.HasCompass)
                {
                    // The checkbox mirrors App.Settings.MapSettingCompass both ways: it is loaded
                    // from the setting, and every toggle writes back.
                    ImageTextCheckbox chkVis = new ImageTextCheckbox(AppResources.CompassMap, "checked_");
                    chkVis.OnCheckedChanged += (bool check) =>
                    {
                        App.Settings.MapSettingCompass = chkVis.Checked;
                    };
                    chkVis.Checked = App.Settings.MapSettingCompass;

                    // create images
                    sl.Children.Add(Rose);
                    sl.Children.Add(chkVis);
                }
                else
                {
                    lblInfo.Text = "No compass found.";
                    // Clears MapSettingCompass, since no readings can be shown.
                    App.Settings.MapSettingCompass = false;
                }

                this.Content = sl;
            }
        }

        public Xamarin.Forms.View Rose
        {
            get
            {
                if (_rose == null)
                {
                    Grid grid = new Grid();
                    // Touches pass through the dial to views beneath it.
                    grid.InputTransparent = true;

                    if (_mapMode)
                    {
                        imgZeiger = new Image { Source = HelperXF.IconFileName("images/kompass_qvm_nadel_map.png") };
                        imgCompassMap = new Image { Source = HelperXF.IconFileName("images/kompass_qvm_scale_01.png") };

                        grid.Children.Add(imgCompassMap, 0, 0);
                    }
                    else
                    {
                        imgZeiger = new Image { Source = HelperXF.IconFileName("images/kompass_qvm_nadel.png") };
                        imgCompassRose = new Image { Source = HelperXF.IconFileName("images/kompass_qvm_nice_02a.png") };

                        grid.Children.Add(imgCompassRose, 0, 0);
                    }
                    // Both images share cell 0,0; the needle is added last so it is drawn over the
                    // dial.
                    grid.Children.Add(imgZeiger, 0, 0);

                    _rose = grid;
                }

                return _rose;
            }
        }
        Xamarin.Forms.View _rose = null;
        Label lblInfo;

        /// <summary>
        /// Needs Rose to have been built, since imgZeiger is created there; outside map mode,
        /// lblInfo from InitView must exist too.
        /// </summary>
        void _compass_NorthChanged(double true_north, double mag_north, double accuracity, string status)
        {
            _magNorth = mag_north;
            _trueNorth = true_north;
            _accuracity = accuracity;

            // Negative rotation turns the needle against the heading so it keeps pointing north on
            // screen; e.g. a magnetic heading of 90 gives a rotation of -90 degrees.
            imgZeiger.Rotation = -_magNorth;

            if (_mapMode == false)
            {
                lblInfo.Text = AppResources.TextMagneticNorth + ": \t" + LanraVia.Geo.Units.ToStringCourse(_magNorth);
                // A true north of exactly -1 leaves out the grid-north line.
                if (_trueNorth != -1)
                    lblInfo.Text += "\n" + AppResources.TextGridNorth + ": \t" + LanraVia.Geo.Units.ToStringCourse(_trueNorth);

                // An empty status shows the accuracy with one decimal, e.g. 3.0; any status text
                // replaces that line.
                if (String.IsNullOrEmpty(status))
                    lblInfo.Text += "\n" + AppResources.TextAccuracy + ": \t" + _accuracity.ToString("0.0");
                else
                    lblInfo.Text += "\n" + status;
            }
        }


        public double MapHeading
        {
            set
            {
                // Turns only the map dial, by the negative heading; imgCompassMap exists only when
                // Rose was built in map mode.
                imgCompassMap.Rotation = -value;
            }
        }


        #region -------------- ITabbedPageControl ----------------

        public void Show()
        {
        }

        public void Help()
        {
        }

        public IMarkEx Markex { get; set; }

        /// <summary>
        /// Save does no work and reports success; DoCommand handles no command and returns false.
        /// </summary>
        public async Task<bool> Save()
        {
            return true;
        }


        bool Dirty
        {
            get;
            set;
        }


        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }

        #endregion
    }
}
