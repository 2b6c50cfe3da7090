/*
 * Defines a list cell for file entries: a 40×40 icon in an auto-width column next to a name label
 * that takes the remaining width. The icon's Source is bound to the item's Icon property through
 * UriIconValueConverter, and the label text is bound to Name.
 */
using LanraVia.Localization;
using System;
using Xamarin.Forms;

namespace BraroTec.Helper
{
    class FileEntryListviewItem : ViewCell
    {
        public FileEntryListviewItem()
        {
            // Word wrap with StartAndExpand lets a long file name take extra lines and grow the
            // row rather than being cut off.
            var lbName = new Label
            {
                Style = Styles.QvmTextNormalStyle,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
            };

            lbName.SetBinding(Label.TextProperty, "Name");

            var img = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 40,
                HeightRequest = 40,
            };
            img.SetBinding(Image.SourceProperty, new Binding { Path = "Icon", Converter = new UriIconValueConverter() });

            Grid grid = new Grid()
            {
                Padding = 5,
                ColumnSpacing = 10,
                ColumnDefinitions = 
                {   new ColumnDefinition { Width = GridLength.Auto}, 
                    new ColumnDefinition { Width = GridLength.Star }, 
                },
                RowDefinitions=
                {   new RowDefinition { Height = GridLength.Auto },
                },
            };
            grid.Children.Add(img, 0, 0);
            grid.Children.Add(lbName, 1, 0);
            this.View = grid;
        }
    }
}
