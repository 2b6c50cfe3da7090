/*
 * Sets an ImageCheckbox and a transparent text button side by side. Clicking either one toggles
 * the same checked state, and every change of that state is passed on through OnCheckedChanged.
 */
using Xamarin.Forms;

namespace BraroTec.Helper {
    public class ImageTextCheckbox : StackLayout {
        ImageCheckbox  chk1;
        Button btn;

        public delegate void CheckedChangedDelegate(bool value);

        public event CheckedChangedDelegate OnCheckedChanged;

        public ImageTextCheckbox(string text, string imagefileprefix = "checked_") {
            Orientation = StackOrientation.Horizontal;
            // The negative spacing pulls the text closer to the icon.
            Spacing = -7;

            btn = new Button { Text = text, BackgroundColor = Color.Transparent };
            btn.Clicked +=  btn_Clicked;

            chk1 = new ImageCheckbox(imagefileprefix)  ;
            chk1.PropertyChanged += chk1_PropertyChanged;
            Children.Add(chk1);
            Children.Add(btn);
         }

        /// <summary>
        /// Has the same name as the layout's IsEnabled; the setter switches the icon and the text
        /// together, and the getter reads only the icon.
        /// </summary>
        public bool IsEnabled {
            get {
                return chk1.IsEnabled;
            }
            set {
                chk1.IsEnabled = value;
                btn.IsEnabled = value;
            }
        }

        void chk1_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if(e.PropertyName == "Checked" && OnCheckedChanged != null) {
                // Fires for every change of Checked, whether it comes from a click on either child
                // or from the Checked setter.
                OnCheckedChanged(chk1.Checked.Value);
            }
        }

        void btn_Clicked(object sender, System.EventArgs e) {
            // Checked must already hold a value, since .Value on null throws
            // InvalidOperationException.
            chk1.Checked = !chk1.Checked.Value;
        }

        public bool Checked {
            get {
                return chk1.Checked.Value;
            }
            set {
                chk1.Checked = value;
            }
        }
    }
}
