/*
 * A horizontal row with 5-unit spacing that creates an accent message label and a hidden busy
 * indicator as fields.
 */
using Xamarin.Forms;

namespace BraroTec.Helper
{
    public class RefreshButton : StackLayout
    {
        private ActivityIndicatorEx _busyIndicator;
        private Label lblMessage;

        public RefreshButton()
        {
            this.Orientation = StackOrientation.Horizontal;
            this.Spacing = 5;

            lblMessage = new Label { Style = Styles.QvmTextLabelStyleAccent, Text = "" };
            _busyIndicator = new ActivityIndicatorEx();
        }
    }
}
