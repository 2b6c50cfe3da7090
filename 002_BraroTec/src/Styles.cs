/*
 * Holds the app's shared Xamarin.Forms styles as static fields that pages assign to buttons and
 * labels. The static constructor builds every style once, before any static member of the class is
 * first used, so each field is ready by the time a page reads it. HeaderBar builds a grey section
 * header on top of the plain label style. AccentColor supplies the highlight colour used by the
 * two accent label styles, and because those styles are built only once, they keep the colour read
 * at that moment.
 */
using LanraVia;
using Xamarin.Forms;


namespace BraroTec
{
    public class Styles
    {
        /// <summary>
        /// All of these are assigned in the static constructor, and each Style instance is shared
        /// by every element it is set on.
        /// </summary>
        public static Style QvmButtonMainPage;
        public static Style QvmButtonMainPageBlack;
        public static Style QvmButtonMapPage;
        public static Style QvmTextLabelStyle;
        public static Style QvmTextLabelStyleBlack;
        public static Style QvmTextLabelStyleAccent;
        public static Style QvmTextNormalStyle;
        public static Style QvmTextNormalStyleBlack;
        public static Style QvmTextNormalStyleBold;
        public static Style QvmTextWarningStyle;
        public static Style QvmTextNormalStyleAccent;
        public static Style QvmTextTitleStyle;
        public static Style QvmTextMediumStyle;
        public static Style QvmTextMediumStyleBold;
        public static Style QvmTextLargeStyleBold;


        static Styles()
        {
            // Colour components are fractions from 0 to 1. An alpha of 0.85 leaves the light
            // pinkish-grey background slightly see-through.
            QvmButtonMainPage = new Style(typeof(Button))
            {
                Setters = {
                      new Setter { Property = Button.BackgroundColorProperty, Value = Color.FromRgba (0.86, 0.8, 0.8, 0.85) },
                      new Setter { Property = Button.FontSizeProperty, Value = 20 },
                }
            };

            // Same as the main-page button, but it forces black text.
            QvmButtonMainPageBlack = new Style(typeof(Button))
            {
                Setters = {
                      new Setter { Property = Button.BackgroundColorProperty, Value = Color.FromRgba (0.86, 0.8, 0.8, 0.85) },
                      new Setter { Property = Button.TextColorProperty, Value = Color.Black },
                      new Setter { Property = Button.FontSizeProperty, Value = 20 },
                }
            };

            // Same translucent background as the main-page buttons, with square corners. It leaves
            // the font size unset.
            QvmButtonMapPage = new Style(typeof(Button))
            {
                Setters = {
                      new Setter { Property = Button.BackgroundColorProperty, Value = Color.FromRgba (0.86, 0.8, 0.8, 0.85) },
                      new Setter { Property = Button.BorderRadiusProperty, Value = 0 },
                }
            };


            // Base label style at size 14, centred vertically. HeaderBar and the home page both
            // use it.
            QvmTextLabelStyle = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 14 },
                      new Setter { Property = Label.VerticalOptionsProperty, Value = LayoutOptions.Center },
                }
            };

            QvmTextLabelStyleBlack = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 14 },
                      new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                      new Setter { Property = Label.VerticalOptionsProperty, Value = LayoutOptions.Center },
                }
            };

            // AccentColor is evaluated here once, so this style keeps whatever colour the platform
            // reported during construction.
            QvmTextLabelStyleAccent = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 14 },
                      new Setter { Property = Label.TextColorProperty, Value = AccentColor },
                }
            };

            // Sizes step up from 14 for labels through 16 for normal, 18 for title and 19 for
            // medium, to 26 for large.
            QvmTextNormalStyle = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 16 },
                }
            };

            QvmTextNormalStyleBlack = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 16 },
                      new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                }
            };

            // Same size as the normal style, with only bold weight added.
            QvmTextNormalStyleBold = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 16 },
                      new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                }
            };

            // Warning text is bold and maroon, and centred horizontally within the label.
            QvmTextWarningStyle = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 16 },
                      new Setter { Property = Label.TextColorProperty, Value = Color.Maroon },
                      new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                      new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                }
            };

            // Normal-size counterpart of QvmTextLabelStyleAccent; it also takes its colour from
            // AccentColor only once, at construction.
            QvmTextNormalStyleAccent = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 16 },
                      new Setter { Property = Label.TextColorProperty, Value = AccentColor },
                }
            };

            // Title labels request a fixed height of 30 and sit at the top centre of their
            // container.
            QvmTextTitleStyle = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 18 },
                      new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                      new Setter { Property = VisualElement.HeightRequestProperty, Value = 30},
                      new Setter { Property = Label.VerticalOptionsProperty, Value = LayoutOptions.Start },
                      new Setter { Property = Label.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                }
            };
            QvmTextMediumStyle = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 19 },
                }
            };

            // Unlike QvmTextMediumStyle, this variant also forces black text.
            QvmTextMediumStyleBold = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 19 },
                      new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                      new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                }
            };

            QvmTextLargeStyleBold = new Style(typeof(Label))
            {
                Setters = {
                      new Setter { Property = Label.FontSizeProperty, Value = 26 },
                      new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                }
            };


        }

        /// <summary>
        /// Builds a new header view on each call: a light grey strip 22 high that fills the width.
        /// The text is upper-cased with the current culture and pushed toward the bottom. A null
        /// text throws NullReferenceException from ToUpper.
        /// </summary>
        public static ContentView HeaderBar(string text)
        {
            return new ContentView
            {
                HeightRequest = 22,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 2,
                BackgroundColor = Color.FromRgb(0.9, 0.9, 0.9),
                Content = new Label
                {
                    Text = text.ToUpper(),
                    TextColor = Color.Black,
                    Style = QvmTextLabelStyle,
                    VerticalOptions = LayoutOptions.EndAndExpand
                }
            };
        }


        /// <summary>
        /// When PlatformDependant.IsAndroid is true it returns a fixed dark grey; otherwise it
        /// returns the Xamarin.Forms system accent colour.
        /// </summary>
        public static Color AccentColor
        {
            get
            {
                if (PlatformDependant.IsAndroid) return Color.FromHex("#565656");
                return Color.Accent;
            }
        }
    }
}
