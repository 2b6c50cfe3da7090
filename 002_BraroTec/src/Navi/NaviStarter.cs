/*
 * Starts navigation along a RouteEx. GotoUrl turns the destination of a walk or drive URL into a
 * single-waypoint route on the Microsoft onroad engine and passes it to Goto. Goto checks for a
 * GPS fix and route points, prepares the route from the current position, and then either opens
 * NaviOptions or calculates directly. A successful outcome runs a shared action that saves the
 * route and makes it the active route on the map, replacing the previous one. A static flag, reset
 * by each Goto and set by CancelRunningRecalc, stops a pending result from activating the route.
 */
using System;
using Xamarin.Forms;
using BraroTec.Db;
using BraroTec.Maps;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Geo;
using LanraVia.Navi;
using LanraVia.Navi.Profiles;
using LanraVia.Db;

namespace BraroTec.Navi
{
  public class NaviStarter
  {
      static bool _cancelled=false;

    public static void GotoUrl(string mode,string url)
    {

      try
      {
        string lat = "", lon = "";
        string name = "Dest";

        // Each part that contains a key has only the key text removed. The name stays "Dest" when
        // no name part is present.
        string[] parts = url.Split('&');
        foreach (string part in parts)
        {
          if (part.Contains("?destination.latitude")) lat = part.Replace("?destination.latitude", "");
          if (part.Contains("destination.longitude")) lon = part.Replace("destination.longitude", "");
          if (part.Contains("destination.name=")) name = part.Replace("destination.name=", "");
        }

        Coordinate dest_loc = null;
        if (Coordinatesystems.TryParse(lat + " " + lon, out dest_loc))
        {
          Waypoint wpdest = new Waypoint();
          wpdest.Name = name;
          wpdest.Coordinate = dest_loc;
          int navi_flags = (int)OptionFlags.EngineOnroadMicrosoft;
          // "ms-walk-to" adds the walking and shortest flags, and any other mode adds the car
          // flag.
          if (mode=="ms-walk-to") navi_flags |= (int)(OptionFlags.VehicleWalking | OptionFlags.VehicleShortest);
          else navi_flags |= (int)OptionFlags.VehicleCar;

          var r = new RouteEx(wpdest, App.AllMyData.ActiveDb, navi_flags);
          Goto(r, true,false);
        }
        else 
          throw new Exception("Error reading coordinates");

      }
      catch (Exception ex)
      {
        // The message context carries the mode and the raw URL.
        HelperXF.ShowExceptionMessage(ex, false, mode + url);
      }
      
    }
    
   
    public static void CancelRunningRecalc()
    {
      _cancelled = true;
    }

    public static async Task<eMarkInfoResult> Goto(RouteEx naviroute,bool choose_options,bool restart=false)
    {
      if (!App.GpsListener.MyLocation.IsOk)
      {
        HelperXF.ShowToast(LanraVia.Localization.AppResources.TextNoGpsPosition);
        return eMarkInfoResult.Unchanged;
      }

      if (naviroute.PointsCount == 0)
      {
        HelperXF.ShowToast(LanraVia.Localization.AppResources.MessNoPointsNav);
        return eMarkInfoResult.Unchanged;
      }

      naviroute.PrepareNavi(App.GpsListener.MyLocation.ToWaypointStart, App.AllMyData.GpsOnlineLogs,restart);

      // The flag is reset before the calculation starts, so only a cancel issued during this run
      // suppresses its result.
      _cancelled = false;
      
      Action ok_action=new Action( ()=>
      {
        if (_cancelled) return;
        naviroute.Save(true);
        
        // The previous active route's mark is removed before it is replaced, so only the new route
        // is shown.
        MapPage.RemoveMark(App.NaviHelper.ActiveRoute);
        App.NaviHelper.ActiveRoute=naviroute;
        MapPage.ShowMark(App.NaviHelper.ActiveRoute, false);
        MapPage.SetInfoVisible();
        
      });

      if (choose_options)
      {
        // A true result from the dialog activates the route immediately, and a false result leaves
        // the active route untouched.
        if (await NaviOptions.Choose(naviroute))
        {
          ok_action.Invoke();
          return eMarkInfoResult.Saved;
        }
        else 
          return eMarkInfoResult.Unchanged; 
      }


      
      Action<NaviStatus> action = result =>
      {
        if (result.ResultOk)
          ok_action.Invoke();
        else
          result.LostRoute = true;
      } ;

      // The outcome arrives through the callback, so Goto returns Unchanged even when the route
      // later becomes active. A failed status gets LostRoute set.
      naviroute.Calculate(action,true);

      return eMarkInfoResult.Unchanged;
   
    }

  }
}
