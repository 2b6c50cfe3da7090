/*
 * Shows a modal page where the user picks a routing engine, a profile for that engine and, for the
 * QMR engine, a local routing file. The result comes back as a Task that is true for OK and false
 * for Cancel or back. The route and every control live in static fields, so the change handlers
 * and helpers all work on the route passed to the latest Choose call. Picking an engine or routing
 * file refills the profile picker and selects its first entry. Picking a profile assigns it to the
 * route and recalculates, which drives the busy indicator, the OK button and the result summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using BraroTec.Helper;
using BraroTec.Db;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Navi;
using LanraVia.Db;
using LanraVia.Navi.Profiles;

namespace BraroTec.Navi
{
  internal class NaviOptions: ContentPage
  {
    private static RouteEx _naviRoute;
    private static Label lblResult;
    private static Label lblWarning;
    private static Button btnOk;
    private static Button btnDeleteQmr;
    private static ActivityIndicatorEx _busyIndicator;
    private static OptionPicker<Profile> _pickProfile;
    private static OptionPicker<Profile> _pickEngine;
    private static OptionPicker<string> _pickRoutingfile;
    private static StackLayout _qmrLayout;

    public static Task<bool> Choose(RouteEx naviroute)
    {
      TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
      // Whichever of OK, Cancel or back runs first sets this flag, and later clicks return early.
      // The same flag is also handed to OnModalBack.
      bool closing = false;

      INavigation navigation = HelperXF.CurrentPage.Navigation;
      
      int w = 80;
      int w2 = 220;

      // This flag is reset on each closing path: OK, Cancel and back.
      MarkInfoPage.AnotherPageIsOpen = true;
      ContentPage page = new ContentPage();
      // With this set, profile strings start with the engine name, which FillPickProfiles strips
      // from the labels.
      Profile.IncludeEgineInToString = true;
      // Only the first '|'-separated part is used, as the profile picker's label.
      var lb = LanraVia.Localization.AppResources.NaviProfile.Split('|');
      _naviRoute = naviroute;
      Label lblOption = new Label { Text= LanraVia.Localization.AppResources.RouteOption, Style = Styles.QvmTextTitleStyle };
      lblResult = new Label { Style = Styles.QvmTextLabelStyleAccent, HorizontalOptions = LayoutOptions.Start };
      // The destination goes on its own line when it is set, followed by the mark summary, or an
      // empty string when that summary is null.
      lblResult.Text = (string.IsNullOrEmpty(_naviRoute.Destination)? "": _naviRoute.Destination + "\n") + (_naviRoute.Mark.Summary != null ? _naviRoute.Mark.Summary : "");
      _busyIndicator = new ActivityIndicatorEx();
      lblWarning = new Label { Style = Styles.QvmTextWarningStyle };

      _pickEngine = new OptionPicker<Profile>("Routing", w, w2);
      // The engine lists differ by platform. If the route's current engine is not in the list,
      // Find returns null and no engine is selected.
      if (Device.OS == TargetPlatform.Windows)
        _pickEngine.Values = new List<Profile>() { new Profile(OptionFlags.EngineOSRM), new Profile(OptionFlags.EngineOnroadMicrosoft), new Profile(OptionFlags.EngineOnroadQMR) };
      else
        _pickEngine.Values = new List<Profile>() { new Profile(OptionFlags.EngineOSRM), new Profile(OptionFlags.EngineGraphhopper), new Profile(OptionFlags.EngineOnroadGoogle), new Profile(OptionFlags.EngineOnroadQMR) };
      _pickEngine.SelectedItem = _pickEngine.Values.Find(x => x.Engine == _naviRoute.Profile.Engine);

      _pickProfile = new OptionPicker<Profile>(lb[0], w, w2);
      FillPickProfiles(); // needs _pickEngine to be defined FIRST
      // The match is on the complete flag set. If the route's profile is not among the supported
      // ones, the picker has no selection.
      _pickProfile.SelectedItem = _pickProfile.Values.FirstOrDefault(x => x.Flags == _naviRoute.Profile.Flags);

      RoutingFiles.RefreshList();
      var qmrfiles = RoutingFiles.AllFiles;
      var current=RoutingFiles.CurrentRoutingFileLocal;
      // If the saved routing file no longer exists in the list, this falls back to the first
      // available file, or to an empty string when there are none, and stores that as the current
      // file.
      if (!qmrfiles.Contains(current))
      {
        current = qmrfiles.FirstOrDefault();
        RoutingFiles.CurrentRoutingFileLocal = current??"";
      }
      _pickRoutingfile = new OptionPicker<string>("QMR", w, w2)
      {
        VerticalOptions = LayoutOptions.Center,
        ValueLabels = RoutingFiles.AllNames,
        Values = RoutingFiles.AllFiles,
        SelectedItem = RoutingFiles.CurrentRoutingFileLocal
      };
      btnDeleteQmr = new Button { Text = LanraVia.Localization.AppResources.AppBarDeleteButtonText, WidthRequest=120, HorizontalOptions = LayoutOptions.End, VerticalOptions=LayoutOptions.Center };
      // After the deletion, labels and values are reloaded from RoutingFiles and the current file
      // is reselected. CheckQmr then re-evaluates the buttons, for example disabling OK when no
      // file is left.
      btnDeleteQmr.Clicked += async (s, e) => //  delete qmr file
      {
        await new DeleteMarkFiles().DeleteFile(true, page, _pickRoutingfile.SelectedItem);
        _pickRoutingfile.ValueLabels = RoutingFiles.AllNames;
        _pickRoutingfile.Values = RoutingFiles.AllFiles;
        _pickRoutingfile.SelectedItem = RoutingFiles.CurrentRoutingFileLocal;
        CheckQmr();
      };

      btnOk = new Button() { Text = LanraVia.Localization.AppResources.DialogOk, WidthRequest = 120, HorizontalOptions=LayoutOptions.End };
      btnOk.Clicked += async (s, e) =>
      {
        if (closing) return;
        closing = true;
        MarkInfoPage.AnotherPageIsOpen = false;
        await navigation.PopModalAsync(App.Animate);
        tcs.SetResult(true);
      };
      Button buC = new Button() { Text = LanraVia.Localization.AppResources.DialogCancel, WidthRequest = 120, HorizontalOptions = LayoutOptions.Start };
      buC.Clicked += async (s, e) =>
      {
        if (closing) return;
        closing = true;
        MarkInfoPage.AnotherPageIsOpen = false;
        try
        {
          await navigation.PopModalAsync(App.Animate);
        }
        catch (Exception) { }
        tcs.SetResult(false);
      };
      // The back path uses TrySetResult, so it cannot throw if a result was already set.
      HelperXF.OnModalBack(page, () => closing, () =>
      {
        MarkInfoPage.AnotherPageIsOpen = false;
        tcs.TrySetResult(false);
      });

      StackLayout layouthor1 = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.CenterAndExpand,
        Children = { buC, btnOk }
      };

      StackLayout layouthor2 = new StackLayout
      {
        Padding = 3, HorizontalOptions = LayoutOptions.Start, Orientation = StackOrientation.Horizontal,
        Children = { _busyIndicator, lblResult }
      };

      StackLayout layouthor3 = new StackLayout
      {
        Padding = 10, HorizontalOptions = LayoutOptions.Center,
        Children = { lblWarning }
      };

      _qmrLayout = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.Start,
        Spacing = 10,
        Children = {_pickRoutingfile, btnDeleteQmr }
      };

      StackLayout layoutV = new StackLayout
      {
        Padding = new Thickness(6, 10, 6, 0),
        VerticalOptions = LayoutOptions.StartAndExpand,
        HorizontalOptions = LayoutOptions.Center,
        Orientation = StackOrientation.Vertical,
        Children = { lblOption, _pickEngine, _qmrLayout, _pickProfile, layouthor2, layouthor1, layouthor3 }
      };

      // The handlers are attached only after every initial SelectedItem assignment above, so those
      // assignments cannot reach the handlers and trigger profile refills or recalculation.
      Warning();
      CheckQmr();
      _pickEngine.OnNewValue += _pickEngine_OnNewValue;
      _pickProfile.OnNewValue += _pickProfile_OnNewValue;
      _pickRoutingfile.OnNewValue += _pickRoutingfile_OnNewValue;
      page.Content = new ScrollView() {  Content=layoutV};
      // The push is not awaited. CalcRoute starts right away, and the returned task completes only
      // when one of the closing paths sets its result.
      navigation.PushModalAsync(page) ;

      CalcRoute();

      return tcs.Task;
    }

  

    private static void _pickEngine_OnNewValue(Profile value)
    {
      if (value == null) return;
      // The chosen engine-only profile becomes the route's profile first, because Warning,
      // CheckQmr and FillPickProfiles all read _naviRoute.
      _naviRoute.Profile = value;
      Warning();
      CheckQmr();
      FillPickProfiles();
      _pickProfile.SelectedItem =_pickProfile.Values.FirstOrDefault();

    }


    static void FillPickProfiles()
    {
      // Labels and values are parallel lists in the same order, so the label at index i names
      // profiles[i].
      var profiles = _naviRoute.Navi.GetSupportedProfiles();
      List<string> labels = new List<string>();
      foreach (var ps in profiles)
      {
        // _pickEngine has engine first e.g. Osmala PedestrianShortest. 
        // We remove this and keep only the second part
        labels.Add(_pickEngine.SelectedItem == null ? ps.ToString() : ps.ToString().Replace(_pickEngine.SelectedItem.ToString(), "").Trim());  

      }
      _pickProfile.ValueLabels = labels;
      _pickProfile.Values = profiles;
    }

    private static void _pickRoutingfile_OnNewValue(string value)
    {
      if (value == null) return;
      RoutingFiles.CurrentRoutingFileLocal = value;
      Warning();
      CheckQmr();
      // Navi is cleared after the file change and before the refill below, which reads its
      // profiles through _naviRoute.Navi.
      _naviRoute.Navi = null;
      FillPickProfiles();
      _pickProfile.SelectedItem =  _pickProfile.Values.FirstOrDefault();
    }

    private static void _pickProfile_OnNewValue(Profile value)
    {
      if (value == null) return;
      _naviRoute.Profile = value;
      CalcRoute();
    }

    private static void Warning()
    {
      // The hint text is filled with the name of the route's current engine.
      lblWarning.Text = string.Format(LanraVia.Localization.AppResources.MessageRoutingHint, _naviRoute.Profile.Engine.ToString()); ;
    }

    private static void CheckQmr()
    {
      // The QMR engine needs at least one routing file, so OK and Delete are enabled only when the
      // file list is non-empty. Other engines always allow OK and hide the file row.
      if (_naviRoute.Profile.HasFlag(OptionFlags.EngineOnroadQMR))
      {
        btnOk.IsEnabled = _pickRoutingfile.Values.Count > 0;
        btnDeleteQmr.IsEnabled = btnOk.IsEnabled;
        _qmrLayout.IsVisible = true;
      }
      else
      {
        btnOk.IsEnabled = true;
        _qmrLayout.IsVisible = false;
      }
    }
  
    static void CalcRoute()
    {
      // When no recalculation is needed, the summary set on opening stays and OK keeps the state
      // CheckQmr gave it.
      if (_naviRoute.NeedRecalc)  //   no need to waste online requests ...  
      {
        Action<NaviStatus> action = result =>
        {
          // UI updates are marshalled to the main thread. Each status sets the busy indicator,
          // enables OK only for a good result and replaces the summary under the destination line.
          Device.BeginInvokeOnMainThread(() =>
          {
            _busyIndicator.SetRunning(result.IsBusy);
            btnOk.IsEnabled = result.ResultOk;
            lblResult.Text = (string.IsNullOrEmpty(_naviRoute.Destination) ? "" : _naviRoute.Destination + "\n") + result.ResultSummary;
          });
        };
        _naviRoute.Calculate(action,true);
      }
    }

  }
}
