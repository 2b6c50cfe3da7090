/*
 * A Button that shows a nullable checked state as an icon and flips that state on each click. The
 * icon is swapped whenever the Checked property changes.
 */
using LanraVia;
using Xamarin.Forms;

namespace BraroTec.Helper {
    public class ImageCheckbox : Button {

        /// <summary>
        /// The default is null and the binding is two-way; until Checked is assigned, no icon is
        /// set.
        /// </summary>
        public  static readonly BindableProperty CheckedProperty = BindableProperty.Create<ImageCheckbox, bool?>(w => w.Checked, null, BindingMode.TwoWay);
        public int Tag { get; set; }
        string _imagefilePrefix;

        public ImageCheckbox(string imagefileprefix = "checked_") {
            _imagefilePrefix = imagefileprefix;
            BackgroundColor = Color.Transparent;
            WidthRequest = HelperXF.ButtonSize;
            // On a null value the lifted ! operator yields null again, so a click leaves an unset
            // box unset.
            Clicked += (sender, e) => Checked = !Checked;
        }

        public bool? Checked {
            get { return (bool?)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }

        void SetImage() {
            if(Checked.HasValue) {
                // bool.ToString gives "True" or "False", so the default prefix builds
                // "checked_True" or "checked_False" followed by PlatformDependant.Theme.
                this.Image = (FileImageSource)HelperXF.IconFileName( _imagefilePrefix + Checked.Value.ToString() + PlatformDependant.Theme );
            }
        }

        protected override void OnPropertyChanged(string propertyName = null) {
            base.OnPropertyChanged (propertyName);
            if ( propertyName == "Checked" ) {
              SetImage ();
            }
        }
    }
}
