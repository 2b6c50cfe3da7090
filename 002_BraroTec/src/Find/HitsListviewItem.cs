/*
 * Two list cells for search hits with the same layout, differing only in their label styles. Each
 * cell binds to an item exposing Mark.Name, Vector.Info and Mark.Info, stacking Vector.Info above
 * the name and showing Mark.Info to the right. Mark.Info passes through InfoValueConverter with
 * MaxLines set to 2.
 */
using Xamarin.Forms;
using LanraVia.Db;
using BraroTec.Db;
using BraroTec.Helper;

namespace BraroTec.Find
{
    class HitsListviewItem : ViewCell
    {
        public HitsListviewItem()
        {
            var l2 = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.QvmTextNormalStyle,
            };
            // The name sits in the second row of the left stack and is truncated at its end, so
            // long names do not push the info label aside.
            l2.SetBinding(Label.TextProperty, "Mark.Name");

            var l1 = new Label()
            {
                HorizontalOptions = LayoutOptions.Fill,
                Style = Styles.QvmTextNormalStyle,
            };
            // Vector.Info goes above the name in the stack and has no truncation mode set.
            l1.SetBinding(Label.TextProperty, "Vector.Info");


            var l3 = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.QvmTextLabelStyle,
            };
            // The converter gets MaxLines 2 on the binding, and the label also truncates at its
            // end.
            l3.SetBinding(Label.TextProperty, new Binding() { Path = "Mark.Info", Converter = new InfoValueConverter() { MaxLines = 2 } });

            var s1box = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = { l1, l2 },
                Spacing = 6,
            };

            // The outer horizontal stack puts the text stack on the left and the info label to its
            // right, 3 units apart.
            var box = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { s1box, l3 },
                Spacing = 3,
            };

            this.View = box;
        }
    }

    /// <summary>
    /// Same layout and bindings as HitsListviewItem, using the Black style variants, so a layout
    /// change has to be made in both classes.
    /// </summary>
    class HitsListviewItemBlack : ViewCell
    {
        public HitsListviewItemBlack()
        {
            var l2 = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.QvmTextNormalStyleBlack,
            };
            l2.SetBinding(Label.TextProperty, "Mark.Name");

            var l1 = new Label()
            {
                HorizontalOptions = LayoutOptions.Fill,
                Style = Styles.QvmTextNormalStyleBlack,
            };
            l1.SetBinding(Label.TextProperty, "Vector.Info");


            var l3 = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.QvmTextLabelStyleBlack,
            };
            // Same converter settings as in the non-black cell, so both cells show the same two
            // lines of info.
            l3.SetBinding(Label.TextProperty, new Binding() { Path = "Mark.Info", Converter = new InfoValueConverter() { MaxLines = 2 } });

            var s1box = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = { l1, l2 },
                Spacing = 6,
            };

            var box = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { s1box, l3 },
                Spacing = 3,
            };

            this.View = box;
        }
    }
}
