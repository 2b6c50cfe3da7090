/*
 * Shows scale text as one bold, centered label inside a fixed-color frame with no shadow. The bar
 * starts hidden, SetText replaces the text, and SetFactor scales the font size and height
 * together.
 */
using Xamarin.Forms;

namespace BraroTec.Maps
{
    public class MapScaleBar : Frame
    {
        public MapScaleBar()
        {
            HorizontalOptions = LayoutOptions.Start;
            VerticalOptions = LayoutOptions.Start;
            OutlineColor = Color.Black;
            BackgroundColor = Color.FromHex("BFF3F376");
            HasShadow = false;
            HeightRequest = 18;
            Padding = 0;
            IsVisible = false;
            _scale = new Label
                         {
                             HorizontalOptions = LayoutOptions.Center,
                             VerticalOptions = LayoutOptions.Center,
                             FontAttributes = FontAttributes.Bold,
                             TextColor=Color.Black
                         };
            Content = _scale;
        }

        /// <summary>
        /// Multiplies the current values, so repeated calls compound: two calls with 1.5 give 2.25
        /// times the starting height of 18, which is 40.5.
        /// </summary>
        public void SetFactor(float f)
        {
            _scale.FontSize *= f;
            HeightRequest *= f;
        }

        public void SetText(string text)
        {
            _scale.Text = text;
        }

        private Label _scale;
    }
}
