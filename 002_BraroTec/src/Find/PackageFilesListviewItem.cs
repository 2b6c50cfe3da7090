/*
 * Defines the list row for a package file, with a vertical stack of three bound text labels beside
 * a bound thumbnail image in a horizontal stack. The bindings read Name, DateCatSize, Info and
 * Thumbnail from whatever item the list assigns as binding context, so the cell holds no data of
 * its own.
 */
using Xamarin.Forms;


namespace BraroTec.Find
{
    class PackageFilesListviewItem : ViewCell
    {
        public PackageFilesListviewItem ()
        {
            var nameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                LineBreakMode = LineBreakMode.CharacterWrap,
                Style = Styles.QvmTextNormalStyle
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");

            var info1Label = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = Styles.QvmTextLabelStyle
            };
            info1Label.SetBinding(Label.TextProperty, "DateCatSize");

            var info2Label = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = Styles.QvmTextLabelStyle
            };
            info2Label.SetBinding(Label.TextProperty, "Info");

            var thumbnail = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // Caps the thumbnail at 150 units wide once layout gives it a size; for example a
            // measured width of 300 becomes a WidthRequest of 150, while 120 is left alone.
            thumbnail.SizeChanged += (s,e) => 
            {
                if (thumbnail.Width > 150)
                    thumbnail.WidthRequest = 150;
            };
            thumbnail.SetBinding(Image.SourceProperty, "Thumbnail");


            var dataStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,

                Children = { nameLabel, info1Label, info2Label }
            };



            var mainStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = 3,

                Children = { dataStack, thumbnail }
            };


            View = mainStack;


            // On iOS the cell's height is copied from the main stack each time a new item is
            // bound, so rows take the height of their laid-out content.
            if (Device.OS == TargetPlatform.iOS)
                BindingContextChanged += (s, e) => 
                {
                    Height = ((StackLayout)View).Height;
                };
        }
    }
}
