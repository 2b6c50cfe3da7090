/*
 * Holds the route being navigated and keeps the app settings in step with it. The constructor
 * restores a route from the stored ActiveRouteID. Assigning a new route first deletes the previous
 * route from the database if its mark id is non-zero, then stores the new id and shows only the
 * navigation panel. The getter never returns null.
 */
namespace LanraVia.Navi
{
  using LanraVia.Db;

  public class ActiveNavi
  {
    RouteEx _activeroute;
    AppSettings _settings;
    ViewModel _viewmodel;

    public ActiveNavi(AppSettings settings, ViewModel viewmodel)
    {
      _settings = settings;
      _viewmodel = viewmodel;
      if (_settings.ActiveRouteID > 0)
      {
        var route = viewmodel.GetRoute(_settings.ActiveRouteID);
        if (route != null)
        {
          ActiveRoute = new RouteEx(route, viewmodel);
        }
      }
    }

    /// <summary>
    /// Reads the field, not ActiveRoute, so that asking does not create an empty placeholder route.
    /// </summary>
    public bool IsNavigating => (_activeroute != null) && (_activeroute.Navi.GetType() != typeof(NaviNone));

    public RouteEx ActiveRoute
    {
      get
      {
        // A missing route is replaced by an empty RouteEx, so callers can read Mark or Navi
        // without null checks.
        if (_activeroute == null)
          _activeroute = new RouteEx();
        return _activeroute;
      }

      set
      {
        // A previous route with mark id 0 is not deleted; only a non-zero id is removed from the
        // database.
        if ((_activeroute != null) && (_activeroute.Mark.Id != 0))
        {
          _settings.NaviInfoVisible = false;
          _settings.ActiveRouteID = 0;
          _viewmodel.DeleteRoute(_activeroute.Mark.Id, DeleteMode.Delete);
        }
        if (value != null)
        {
          _settings.ActiveRouteID = value.Mark.Id;
          _settings.CursorInfoVisible = false;
          _settings.NaviInfoVisible = true;
          _settings.SearchInfoVisible = false;
          _settings.NaviOptions = (int)value.Profile.Flags;
        }
        _activeroute = value;
      }
    }
  }
}
