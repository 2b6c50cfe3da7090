/*
 * Maps each maneuver kind to the name of the symbol drawn for it. Several kinds share one image:
 * sharp turns reuse the plain turn, keep and fork reuse the half turn, and a via point reuses
 * straight. Start, destination and intermediate flags come from the default route styles when
 * PlatformDependant.IsLanraVia is true, and from fixed flag names otherwise.
 */
using LanraVia.Db.Style;

namespace LanraVia.Navi
{
  public class ManeuverSymbols
  {
    public static string GetSymbol(eManeuver maneuver)
    {
      switch (maneuver)
      {
        case eManeuver.Straight:
          return "navdir_straight";
        case eManeuver.ViaPoint:
          return "navdir_straight";
        case eManeuver.Start:
          return PlatformDependant.IsLanraVia?DefaultStyles.GetDefaultStyle(DefaultStyles.StyleTypes.RouteStartWpStyle).Symbol:"fahne_gruen";
        case eManeuver.Destination:
          return PlatformDependant.IsLanraVia ? DefaultStyles.GetDefaultStyle(DefaultStyles.StyleTypes.RouteDestinationWpStyle).Symbol : "fahne_ziel";
        case eManeuver.IntermidiateDest:
          return PlatformDependant.IsLanraVia ? DefaultStyles.GetDefaultStyle(DefaultStyles.StyleTypes.RouteWpStyle).Symbol : "fahne_blau";
        case eManeuver.Left:
          return "navdir_left";
        case eManeuver.SharpLeft:
          return "navdir_left";
        case eManeuver.HalfLeft:
          return "navdir_halfleft";
        case eManeuver.KeepLeft:
          return "navdir_halfleft";
        case eManeuver.ForkLeft:
          return "navdir_halfleft";
        case eManeuver.Right:
          return "navdir_right";
        case eManeuver.SharpRight:
          return "navdir_right";
        case eManeuver.HalfRight:
          return "navdir_halfright";
        case eManeuver.KeepRight:
          return "navdir_halfright";
        case eManeuver.ForkRight:
          return "navdir_halfright";
        case eManeuver.UTurnRight:
          return "navdir_uturn_r";
        case eManeuver.UTurnLeft:
          return "navdir_uturn_l";
        // Plain RoundAbout uses navdir_round; the numbered left and right kinds each map to their
        // own suffixed name.
        case eManeuver.RoundAbout:
          return "navdir_round";
        case eManeuver.RoundAboutLeft1:
          return "navdir_round1_l";
        case eManeuver.RoundAboutLeft2:
          return "navdir_round2_l";
        case eManeuver.RoundAboutLeft3:
          return "navdir_round3_l";
        case eManeuver.RoundAboutRight1:
          return "navdir_round1_r";
        case eManeuver.RoundAboutRight2:
          return "navdir_round2_r";
        case eManeuver.RoundAboutRight3:
          return "navdir_round3_r";
        case eManeuver.RampLeft:
          return "navdir_exit_l";
        case eManeuver.RampRight:
          return "navdir_exit_r";
        case eManeuver.CompassGrey:
          return "navdir_grey";
        case eManeuver.CompassRed:
          return "navdir_red";
        case eManeuver.CompassYellow:
          return "navdir_yellow";
        case eManeuver.CompassGreen:
          return "navdir_green";
        // Any value not listed here gets the grey symbol, the same as CompassGrey.
        default:
          return "navdir_grey";
      }
    }

  }
}
