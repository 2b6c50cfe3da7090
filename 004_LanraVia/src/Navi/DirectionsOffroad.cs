/*
 * Gives off-road guidance by advancing an index of the next route waypoint on each location
 * update. It then writes distance, bearing, time, a compass symbol and texts into the NaviStatus
 * it was given, which is changed in place. The constructor chooses how the index advances.
 * Dist2Track jumps ahead of the closest nearby waypoint. Dist2Route follows each waypoint in turn
 * until it is reached or passed.
 */
namespace LanraVia.Navi
{
  using System.Collections.Generic;
  using LanraVia.Db;
  using LanraVia.Geo;

  public class DirectionsOffroad : IDirections
  {
    List<RouteWaypoint> _maneuvers;
    NaviStatus _status;

    public DirectionsOffroad(List<RouteWaypoint> maneuvers, bool followtrack, double totaldistmeter, NaviStatus status)
    {
      _maneuvers = maneuvers;
      _status = status;
      _status.TotalDistMeter = totaldistmeter;

      if (followtrack)
        _distCalcProc = Dist2Track;
      else
        _distCalcProc = Dist2Route;
    }

    public void NewLocation(Coordinate newlocation)
    {
      if (_maneuvers == null)
        return;

      NextCalc(newlocation);

      if (_status.Arrived)
      {
        _status.Symbol = eManeuver.Destination;
        _status.SymbolRotation = 0;
      }
      else
      {
        // The rotation is a raw difference and may be negative, e.g. bearing 90 and course 60 give
        // 30.
        _status.SymbolRotation = _status.NextBearingDegree - newlocation.Course;
        var angle = Calculations.CalcAngleBetween(_status.NextBearingDegree, newlocation.Course);
        if (angle < 20)
          _status.Symbol = eManeuver.CompassGreen;
        else if (angle < 80)
          _status.Symbol = eManeuver.CompassYellow;
        else
          _status.Symbol = eManeuver.CompassRed;
      }

      _status.NextInfo1 = Units.ToStringSpeed(newlocation.Speed);
      _status.NextInfo2 = Units.ToStringDist(_status.NextDistMeter);
      _status.NextInfo3 = Units.ToStringCourse(_status.NextBearingDegree);
      _status.NextDirectionText = _maneuvers[_status.NextManeuverIndex].Name;

      if (string.IsNullOrEmpty(_status.NextDirectionText))
      {
        if (_status.Arrived)
          _status.NextDirectionText = "Arrival at destination";
        else
          _status.NextDirectionText = "next " + _status.NextManeuverIndex + ", alt " + Units.ToStringAlt(newlocation.Altitude);
      }

      _status.DestArrivalText = string.Empty;
      // On the last leg both distances are equal, so no separate destination text is shown.
      if (_status.DestDistMeter > _status.NextDistMeter)
      {
        _status.DestDistanceText = "Dest: " + Units.ToStringDist(_status.DestDistMeter);
      }
      else
      {
        _status.DestDistanceText = string.Empty;
      }
    }

    // calculates distance and direction to next route point
    void NextCalc(Coordinate mposcoo)
    {
      var next_last = _status.NextManeuverIndex;
      _distCalcProc(mposcoo, ref _status.NextManeuverIndex);

      // calc distance to next point
      _status.NextDistMeter = Calculations.CalcDistanceMeter(mposcoo, _maneuvers[_status.NextManeuverIndex].Coordinate);
      _status.NextBearingDegree = Calculations.CalcCourse(mposcoo, _maneuvers[_status.NextManeuverIndex].Coordinate);

      // calc distance to destination
      _status.DestDistMeter = _status.TotalDistMeter - _maneuvers[_status.NextManeuverIndex].TotalMeters + _status.NextDistMeter;

      // Speed is in km/h and is divided by 3.6 to get m/s. For example, 36 km/h gives 10 m/s, so
      // 500 m takes 50 s. At 1 km/h or less a fixed 60 s is used instead.
      if (mposcoo.Speed > 1)
        _status.NextSeconds = (int)(_status.NextDistMeter / (mposcoo.Speed / 3.6));
      else
        _status.NextSeconds = 60;

      // Only a forward step records the passed waypoint. A Dist2Route re-search can move the index
      // backward, and then this is left unchanged.
      if (next_last < _status.NextManeuverIndex)
      {
        _status.LastRwpPosPassed = _maneuvers[_status.NextManeuverIndex - 1].Pos;
      }
    }

    delegate void DistCalcDelegate(Coordinate curpos, ref int next_point);
    DistCalcDelegate _distCalcProc;

    // calculates distance to geometry
    void Dist2Track(Coordinate curpos, ref int next_point)
    {
      var end = _maneuvers.Count - 1;
      // At the final waypoint only arrival is checked. It uses the NextDistMeter from the previous
      // update, because NextCalc recomputes it after this call.
      if (next_point == end)
      {
        // check if destination is reached 
        _status.Arrived = (_status.NextDistMeter < _arrivalrwp);
        return;
      }

      // First it scans a window from 3 before the next point to 10 after it. If no point is within
      // 150 m and the window stops short of the end, a second pass scans the whole list. The scan
      // stops early once a point is within 150 m and a later one is over 2000 m away.
      var from = next_point - 3;
      HelperX.Clip(ref from, 0, end);

      var till = from + 10;
      HelperX.Clip(ref till, 0, end);
      var closestpoint = -1;
   
      while (true)
      {
        closestpoint = -1;
        var arr = false;
        var dmin = double.MaxValue;
        var dist = 0.0;
        for (int i = from; i <= till; i++)
        {
          dist = Calculations.CalcDistanceMeter(_maneuvers[i].Coordinate, curpos);
          if (dist < dmin)
          {
            dmin = dist;
            closestpoint = i;
          }
          if (dist < 150)
            arr = true;
          if (arr & (dist > 2000))
            break;
        }
        if (arr || till >= end)
          break;
        from = 0;
        till = end;
      }
      // Aims two waypoints past the closest one, clipped to the last index.
      next_point = closestpoint + 2;
     HelperX.Clip(ref next_point, 0, end);
    }

    bool _mustreachrwp;

    /// <summary>
    /// Arrival radius in meters, used by both strategies.
    /// </summary>
    float _arrivalrwp = 50f;

    /// <summary>
    /// Holds the last distance to the next waypoint. It is reset to MaxValue whenever the index
    /// changes, so the first reading afterwards counts as approaching.
    /// </summary>
    double _d_meter_last = double.MaxValue;

    void Dist2Route(Coordinate curpos, ref int next_point)
    {
      var dmeter_next_rwp = Calculations.CalcDistanceMeter(_maneuvers[next_point].Coordinate, curpos);

      var arr = dmeter_next_rwp < _arrivalrwp;
      var last = next_point == (_maneuvers.Count - 1);

      // While still approaching, the index advances only within 5 m. Arrival is set only within 50
      // m of the last waypoint.
      if (dmeter_next_rwp <= _d_meter_last)
      {
        _d_meter_last = dmeter_next_rwp;
        if (arr & last)
        {
          _status.Arrived = true;
          return;
        }
        if (dmeter_next_rwp < 5)
        {
          next_point++;
          _d_meter_last = double.MaxValue;
        }
        return;
      }

      // fly over..

      if (arr)
      {
        // Moving away while inside the arrival radius counts as having passed the waypoint.
        if (!last)
        {
          next_point++;
          _d_meter_last = double.MaxValue;
        }
        return;
      }

      if (!last && !_mustreachrwp)
      {
        var section = 0;
        double lat1 = 0, lon1 = 0;

        var dist = Calculations.CalcDistancePointLine(_maneuvers[next_point].Coordinate.Latitude, _maneuvers[next_point].Coordinate.Longitude, _maneuvers[next_point + 1].Coordinate.Latitude, _maneuvers[next_point + 1].Coordinate.Longitude, curpos.Latitude, curpos.Longitude, ref section, ref lat1, ref lon1);

        // Skips ahead when the position lies beside the following segment (section 0). For
        // example, 300 m from the waypoint and 80 m from the segment is under 100, so it skips.
        if (section == 0 && dist < (dmeter_next_rwp / 3))
        {
          next_point++;
          _d_meter_last = double.MaxValue;
          return;
        }
      }

      // Otherwise the index resets to the nearest waypoint in the whole list, which may lie
      // behind.
      var dmin = double.MaxValue;
      var found = 0;
      for (var i = 0; i < _maneuvers.Count; i++)
      {
        var d_meter = Calculations.CalcDistanceMeter(_maneuvers[i].Coordinate, curpos);
        if (d_meter < dmin)
        {
          dmin = d_meter;
          found = i;
        }
      }
      next_point = found;
      _d_meter_last = double.MaxValue;
    }
  }
}
