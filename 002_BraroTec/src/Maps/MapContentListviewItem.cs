/*
 * Defines one row of the map-content list, showing a mark's name and a second label bound to
 * Name2. The row's hidden checkbox and its show-in-map and remove buttons each pass the row's
 * IMarkEx, with an action string ("hidden", "showinmap" or "remove"), to the single static
 * MapContentButtonProc. The cells themselves change no state except the Hidden flag.
 */
using System;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Geo; 
using BraroTec.Helper;

namespace BraroTec.Maps
{
	internal class MapContentListviewItem : ViewCell
	{
        /// <summary>
        /// One delegate serves every row, and it must be assigned before any button or checkbox is
        /// clicked.
        /// </summary>
        public static MapContentButtonDelegate MapContentButtonProc; 
        public MapContentListviewItem()
		{
            var name = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                Style = Styles.QvmTextNormalStyle
            };
            name.SetBinding(Label.TextProperty, "Mark.Name");
            
            var group = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                Style = Styles.QvmTextNormalStyle
            };
            group.SetBinding(Label.TextProperty, "Name2");

            var cbHidden = new ImageCheckbox("hidden_");
            cbHidden.SetBinding(ImageCheckbox.CheckedProperty, "Hidden");

            cbHidden.SetBinding(Button.CommandParameterProperty, new Binding("."));

            cbHidden.Clicked += delegate (object sender, EventArgs e)
            {
                var cb = (ImageCheckbox)sender;
                var m = (IMarkEx)cb.CommandParameter;
                // Hidden is updated on the item before the callback runs, so the callback sees the
                // new state.
                m.Hidden = cb.Checked.Value;
                MapContentButtonProc(m, "hidden");
            };
            var width = HelperXF.ButtonListSize;
            var btnRemove = new Button { WidthRequest = width, Image = HelperXF.IconFileName("remove"), BackgroundColor = Color.Transparent };

            btnRemove.SetBinding(Button.CommandParameterProperty, new Binding("."));

            btnRemove.Clicked += delegate (object sender, EventArgs e)
            {
                MapContentButtonProc((sender as Button).CommandParameter as IMarkEx, "remove");
            };

            // The icon file name carries the platform theme as a suffix.
            var btnShowInMap = new Button { WidthRequest = width, Image = HelperXF.IconFileName("showinmap" + PlatformDependant.Theme), BackgroundColor = Color.Transparent };

            btnShowInMap.SetBinding(Button.CommandParameterProperty, new Binding("."));

            btnShowInMap.Clicked += delegate (object sender, EventArgs e)
            {
                MapContentButtonProc((sender as Button).CommandParameter as IMarkEx, "showinmap");
            };

            var layout = new Grid
            {
                ColumnDefinitions = 
                {
                    new ColumnDefinition { Width = new GridLength(20) },
					new ColumnDefinition(),
					new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            layout.Children.Add(name, 1, 0);
            // The Name2 label spans columns 0 to 1 of row 0, sharing column 1 with the name and
            // starting in the fixed 20-unit column 0.
            layout.Children.Add(group, 0, 2, 0, 1);
            layout.Children.Add(btnShowInMap, 2, 0);
            layout.Children.Add(cbHidden, 3, 0);
            layout.Children.Add(btnRemove, 4, 0);
            View = layout;
		}
	}
}
