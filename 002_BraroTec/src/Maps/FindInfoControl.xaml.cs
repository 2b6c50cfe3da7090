/*
 * Builds a map overlay that places the content of a map-mode FindControl on a tinted background,
 * with a column of two icon buttons beside it. One button asks that control for info and the other
 * asks it for more results from the map.
 */
using System;
using Xamarin.Forms;
using BraroTec.Db;
using BraroTec.Find;
using LanraVia;
using LanraVia.Portal;

namespace BraroTec.Maps
{
  public class FindInfoControl : ContentView
  {
    Button btnInfo;
    Button btnGoto;

    public FindInfoControl()
    {
      InitUI();
    }
    
    private void InitUI()
    {
      var grInfoBg = new Grid
      {
        BackgroundColor = Color.FromHex("#BF79D479"),
        VerticalOptions = LayoutOptions.Start,
        RowSpacing = 0
      };

      // Only the FindControl's Content goes into the grid. The FindControl object itself is
      // created once here and captured by both click handlers below, so both buttons act on the
      // same instance.
      var findcontrol = new FindControl(eSearchMode.Map, HelperXF.CurrentPage);
      grInfoBg.Children.Add(findcontrol.Content, 0, 0);

      var grBtns = new Grid
      {
        BackgroundColor = Color.FromHex("#BF79D479"),
        VerticalOptions = LayoutOptions.Start,
        ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto } },
        ColumnSpacing = 0
      };

      btnInfo = new Button
      {
        Image = (FileImageSource)HelperXF.IconFileName("info"),
        WidthRequest = HelperXF.ButtonSize
      };
      btnInfo.Clicked += async (s, ev) =>
      {
        await findcontrol.Info();
      };
      grBtns.Children.Add(btnInfo, 0, 0);

      var bMore = new Button
      {
        Image = (FileImageSource)HelperXF.IconFileName("more"),
        WidthRequest = HelperXF.ButtonSize
      };
      bMore.Clicked += async (s, ev) =>
      {
        await findcontrol.MoreFromMap();
      };
      grBtns.Children.Add(bMore, 1, 0);

      // The first column takes the remaining width, since a default ColumnDefinition is
      // star-sized, while the second column sizes to the buttons. The find content therefore
      // stretches and the buttons keep their natural width.
      var mainlayout = new Grid
      {
        ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() { Width = GridLength.Auto } },
        ColumnSpacing = 0
      };
      mainlayout.Children.Add(grInfoBg, 0, 0);
      mainlayout.Children.Add(grBtns, 1, 0);


      Content = mainlayout;
    }

  }

}
