/*
 * Shows a modal page with a grid of color buttons and returns the user's choice as a task that
 * completes once the page has been closed. The int overload converts to and from Color around the
 * Color overload. The Color overload builds the page, pushes it without awaiting and returns the
 * task at once. Each button and the modal back path share one closing flag, so only the first of
 * them closes the page and completes the task.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using BraroTec.Db;
using BraroTec;
using LanraVia;
using LanraVia.Localization;

namespace BraroTec.Helper {
    public class ColorGridPicker : ContentPage {

        public async static Task<int> Pick( string title, int current, double default_alpha ) {
            // The int is read as ARGB through Color.FromUint, and the chosen color is turned back
            // into an int with HelperX.Argb2Color.
            var color = await Pick( title, Color.FromUint((uint)current), default_alpha );
            return LanraVia.HelperX.Argb2Color( color.A, color.R,color.G,color.B);
        }

        public static Task<Color> Pick( string title, Color current, double default_alpha ) {
            // Set here and cleared on every close path below: the None, Cancel, color and back
            // handlers.
            MarkInfoPage.AnotherPageIsOpen = true;
            var navigation = HelperXF.CurrentPage.Navigation;
            var tcs = new TaskCompletionSource<Color>();
            // Set by the first close action so a second tap during the pop animation is ignored
            // instead of popping twice or setting the result twice.
            var closing = false;
            var lblTitle = new Label { Text = title, Style = Styles.QvmTextTitleStyle };
            var btnNo = new Button { Text = AppResources.TextNone , WidthRequest =  100, HorizontalOptions = LayoutOptions.End };
            btnNo.Clicked += async (s,e) => { 
                if ( closing ) return;
                closing = true;
                MarkInfoPage.AnotherPageIsOpen = false;
                await navigation.PopModalAsync(App.Animate); 
                // The result is set only after the pop finishes, so the awaiting caller resumes
                // with the page already gone; None answers Transparent.
                tcs.SetResult(Color.Transparent); 
            };
            var bntAbort = new Button { Text = AppResources.DialogCancel , WidthRequest =  100, HorizontalOptions = LayoutOptions.Start };
            bntAbort.Clicked += async (s,e) => { 
                if ( closing ) return;
                closing = true;
                MarkInfoPage.AnotherPageIsOpen = false;
                await navigation.PopModalAsync(App.Animate);  
                // Cancel gives back the unchanged current color.
                tcs.SetResult(current); 
            };
            var gridColor = new Grid {
                ColumnSpacing = 1, RowSpacing = 1, HorizontalOptions = LayoutOptions.Center
            };
            // Width and height of each color button.
            var x = 30;
            var row = 0;
            var col = 0;
            // A transparent current color (A == 0) falls back to default_alpha, so the swatches do
            // not all show invisible.
            var alpha = current.A != 0 ? current.A : default_alpha;
            // l takes 10, 25, 40, 55, 70 and 85, giving six columns, one per lightness; row counts
            // columns and col counts rows, because Grid.Children.Add takes the column before the
            // row.
            for ( double l = 10  ; l < 100 ; l+= 15 ) {
                col = 0;
                gridColor.ColumnDefinitions.Add(new ColumnDefinition {
                    Width = GridLength.Auto
                });

                // h takes 0 to 360 in steps of 45, giving nine rows; the eight hues run at full
                // saturation and the step h == 360 is a gray row.
                for ( double h = 0 ; h <= 360 ; h+= 45 ) {
                    // Gray level (l-10)/80 runs from 0 for l=10 up to 0.9375 for l=85; a hue such
                    // as 90 gives Color.FromHsla(0.25, 1, l/100, alpha).
                    var c = h == 360 ? Color.FromRgba ((l-10)/80,(l-10)/80,(l-10)/80,alpha) : Color.FromHsla ( h/360,1d, l/100, alpha);
                    Button b = new Button { BackgroundColor = c ,
                        WidthRequest = x , HeightRequest = x,  BorderColor = Color.White, 
                        BorderWidth = c.Equals(current) ? 3 : 0 };
                    b.BorderRadius = (int)b.BorderWidth;
                    if ( h == 360 ) { // grayscale
                        var _l = (l-10)/80;
                        b.BackgroundColor = Color.FromRgba (_l,_l,_l,alpha);
                    }else {
                        b.BackgroundColor = Color.FromHsla ( h/360,1d, l/100, alpha);
                    }
                    b.Clicked += async (s,e) => { 
                        if ( closing ) return;
                        closing = true;
                        MarkInfoPage.AnotherPageIsOpen = false;
                        await navigation.PopModalAsync(App.Animate); 
                        tcs.SetResult ((s as Button).BackgroundColor); 
                    };
                    // Adds the button at column row and row col, then increments col.
                    gridColor.Children.Add ( b, row, col++);
                }
                row++;
            }

            var buttons = new StackLayout {
                Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children = {
                    bntAbort ,btnNo
                }
            };

            var titlebar = new StackLayout {
                Padding = new Thickness(0,40,0,0), VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Children = {
                    lblTitle,
                    gridColor,
                    buttons
                }
            };

            var cp = new ContentPage{  Content = titlebar };
            // Hardware back completes with current. TrySetResult does not throw if a button has
            // already completed the task.
            HelperXF.OnModalBack( cp, () => closing, () => {
                MarkInfoPage.AnotherPageIsOpen = false;
                tcs.TrySetResult(current);
            });
            navigation.PushModalAsync( cp );
            return tcs.Task;
        }
    }
}
