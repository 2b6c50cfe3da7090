/*
 * Tracks a moving position along a planned route and fills a shared NaviStatus with distances,
 * times, zoom hints and spoken text. The constructor first computes cumulative distances, times
 * and the track-point-to-waypoint mapping on the Segment, then copies the route totals into the
 * status. Each GPS fix enters through NewLocation, which calls NextCalc. NextCalc calls
 * dist2track_nav to snap the fix to the track, then picks the current maneuver and the remaining
 * distances. Speech and display strings are built after that. State that lasts between fixes lives
 * in the status (NextTrpIndex, announcement flags, lost counter) and in _currentManeuver.
 */
using System;
using System.Collections.Generic;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;

namespace LanraVia.Navi
{
    public class DirectionsOnroad : IDirections
    {
        #region  Fields / Properties

        /// <summary>
        /// Route geometry; each point carries the cumulative TotalMeters, TotalSeconds and Course
        /// filled in by the constructor.
        /// </summary>
        private Segment _track;
        private List<RouteWaypoint> _maneuvers;
        private NaviStatus _status;
        private bool _hasTime;
        /// <summary>
        /// Maneuver the user is heading to; null until NextCalc picks one.
        /// </summary>
        private RouteWaypoint _currentManeuver;
        /// <summary>
        /// NextManeuverIndex at the moment the autozoom area was set, so the area is cleared only
        /// once a later maneuver becomes next.
        /// </summary>
        private int autozoommanoeverindex = 0;
        /// <summary>
        /// Road-abbreviation replacements, split from a resource on the first Translate call and
        /// kept.
        /// </summary>
        private string[] _translate;
        /// <summary>
        /// Distance in meters beyond which a fix counts as off the route.
        /// </summary>
        private readonly float Q__Settings__assi_gpsonline__offroutemeter = 150f;
        
        #endregion


        #region  Construct / Init
        
        public DirectionsOnroad(Segment track, List<RouteWaypoint> maneuvers, NaviStatus status)
        {
            _maneuvers = maneuvers;
            _track = track;
            // These recalculations run before _hasTime and the totals below are read, because they
            // fill the cumulative values those reads use.
            _track.RecalcDistanceCourse();
            _track.RecalcTrpIdx2RwpIdx(_maneuvers);
            _track.RecalcTimes(_maneuvers);
            _status = status;
            // The route has timing only if the last point has a positive cumulative time;
            // otherwise DestSeconds stays 0. This read needs a non-empty track.
            _hasTime = _track[_track.Count - 1].TotalSeconds > 0;
            if ((_maneuvers != null && _maneuvers.Count > 0))
            {
                // Route totals come from the last maneuver's cumulative values.
                _status.TotalDistMeter = _maneuvers[_maneuvers.Count - 1].TotalMeters;
                _status.TotalSeconds = _maneuvers[_maneuvers.Count - 1].TotalSeconds;
            }
        }
        
        #endregion
        #region  Methods

        public void NewLocation(Coordinate newlocation)
        {
            NextCalc(newlocation);
            if (!_status.DontTalk) SetAnweisungSpeech((float)newlocation.Speed);
            // Close zoom level 18 applies under 90 m to the maneuver and below 50 km/h; otherwise
            // 0.
            if ((_status.NextDistMeter < 90 && newlocation.Speed < 50))
                _status.Autozoom = 18;
            else
                _status.Autozoom = 0;
            // The autozoom area is set once per approach. Under 10 s away it becomes twice the
            // distance with a 150 m floor (120 m gives 240, 40 m gives 150). It stays fixed until,
            // moving above 5 km/h, a later maneuver becomes next.
            if (_status.NextSeconds < 10)
            {
                if (_status.AutozoomAreaWidth == 0d)
                {
                    _status.AutozoomAreaWidth = Math.Max( _status.NextDistMeter * 2, 150);
                    autozoommanoeverindex = _status.NextManeuverIndex;
                }
            }
            else if (newlocation.Speed > 5 && _status.NextManeuverIndex > this.autozoommanoeverindex)
            {
                _status.AutozoomAreaWidth = 0;
            }

            _status.Symbol = (eManeuver)_currentManeuver.Maneuver;
			_status.NextDirectionText = _currentManeuver.Info;
			_status.NextInfo1 = Units.ToStringSpeed(newlocation.Speed, false, false);
			_status.NextInfo2 = Units.ToStringDuration(_status.NextSeconds);
			_status.NextInfo3 = Units.ToStringDist(_status.NextDistMeter, false, true, false, false);
			// When the next maneuver is the last one, both distances are equal, so the destination
			// text is left empty.
			if (_status.DestDistMeter > _status.NextDistMeter)
			{
				_status.DestDistanceText = AppResources.NaviTextDest + " " + Units.ToStringDist(_status.DestDistMeter, false, true, false, false);
			}
			else
			{
				_status.DestDistanceText = string.Empty;
			}
			if (_status.DestSeconds > 0d)
			{
				// Arrival clock time is now plus the remaining seconds, shown as HH:mm next to the
				// duration.
				System.DateTime arg = System.DateTime.Now + TimeSpan.FromSeconds(_status.DestSeconds);
				_status.DestArrivalText = string.Format(AppResources.NaviTextArrival, Units.ToStringDuration(_status.DestSeconds), arg.ToString("HH:mm"));
			}
			else
			{
				_status.DestArrivalText = string.Empty;
			}
        }

        private void NextCalc(Coordinate mposcoo)
        {
            // Set by dist2track_nav when the fix is nearest the first track point, which restarts
            // guidance at maneuver 0.
            bool isveryfirst = false;
            // After arrival the snapped index stops moving, so the maneuver no longer changes.
            if (_status.Arrived == false)
                dist2track_nav(mposcoo, ref isveryfirst);

            // Maps the snapped track index to the upcoming maneuver index, clipped into the
            // maneuver list.
            int nextrwpindex = _track.GetNextRwpIdx(_status.NextTrpIndex);
            HelperX.Clip(ref nextrwpindex, 0, _maneuvers.Count - 1);
            if (isveryfirst == true)
            {
                _status.Clear();
                _status.NextManeuverIndex = 0;
                _status.LastRwpPosPassed = 0;
                _currentManeuver = _maneuvers[0];
            }
            else if (_status.NextManeuverIndex != nextrwpindex || _currentManeuver == null)
            {
                // On a maneuver change the passed maneuver's Pos is kept. Clear then resets the
                // lost counter and the once-only speech flags, so the new maneuver gets its own
                // announcements.
                if (_currentManeuver != null && _currentManeuver.Pos > 0) _status.LastRwpPosPassed = _currentManeuver.Pos;
                _status.Clear();
                _status.NextManeuverIndex = nextrwpindex;
                _currentManeuver = _maneuvers[nextrwpindex];
            }

            // Remaining distance is the maneuver's cumulative meters minus those of the snapped
            // point, plus the straight line to that point; e.g. 5000 - 4800 + 30 = 230 m. The
            // destination distance uses the route total the same way.
            double dist2trp = Calculations.CalcDistanceMeter(new Coordinate(_track[_status.NextTrpIndex].Lat, _track[_status.NextTrpIndex].Lon), mposcoo);
            double dist2next = _currentManeuver.TotalMeters - _track[_status.NextTrpIndex].TotalMeters + dist2trp;

            _status.NextDistMeter = dist2next;
            _status.DestDistMeter = _status.TotalDistMeter - _track[_status.NextTrpIndex].TotalMeters + dist2trp;
            // Speed is in km/h, so dividing by 3.6 gives m/s: 200 m at 72 km/h is 10 s. Standing
            // still, or sitting at the first point, falls back to 60 s, which is above every timed
            // speech band.
            if (mposcoo.Speed > 1 && _track[_status.NextTrpIndex].TotalMeters > 0)
                _status.NextSeconds = (int)(_status.NextDistMeter / (mposcoo.Speed / 3.6));
            else
                _status.NextSeconds = 60;

            if (_hasTime)
            {
                _status.DestSeconds = _status.TotalSeconds - _track[_status.NextTrpIndex].TotalSeconds;
                // TimeSpan.FromSeconds throws for values it cannot represent, such as NaN or an
                // overflow; those become 0, which suppresses the arrival text.
                try
                {
                    TimeSpan t = TimeSpan.FromSeconds(_status.DestSeconds);
                }
                catch (Exception)
                {
                    _status.DestSeconds = 0;
                }
            }
            else
                _status.DestSeconds = 0;

            // Arrival needs maneuver code 3 and under 100 m to the destination; once set, snapping
            // stops until Clear.
            if (_currentManeuver.Maneuver == 3 && _status.DestDistMeter < 100)
            {
                _status.Arrived = true;
            }
        }

        private void dist2track_nav(Coordinate curpos, ref bool isveryfirst)
        {
            // The first pass scans 11 points starting one before the last snapped index. Only if
            // none of them is within the off-route distance does a second pass scan the whole
            // track.
            int aTrack_end = _track.Count - 1;
            int startidx = _status.NextTrpIndex - 1;
            HelperX.Clip(ref startidx, 0, aTrack_end);
            int stopidx = startidx + 10;
            HelperX.Clip(ref stopidx, 0, aTrack_end);
            int minidx;
            bool inrange;
            double mindist;
            do
            {
                minidx = -1;
                inrange = false;
                mindist = double.MaxValue;
                double dist;
                for (int i = startidx; i <= stopidx; i++)
                {
                    dist = Calculations.CalcDistanceMeter(new Coordinate(_track[i].Lat, _track[i].Lon), curpos);
                    if (dist < mindist)
                    {
                        mindist = dist;
                        minidx = i;
                    }
                    if (dist < Q__Settings__assi_gpsonline__offroutemeter)
                    {
                        inrange = true;
                    }
                    // Once a point has been in range, any point over 2 km away ends this pass
                    // early.
                    if (inrange && dist > 2000)
                        break;
                }
                if (inrange) break;
                // The whole-track pass always ends here, so the loop runs at most twice.
                if (stopidx >= aTrack_end) break;
                startidx = 0;
                stopidx = aTrack_end;
            }
            while (true);
            // If the nearest in-range point is the first one, the user is at the start.
            if (inrange && minidx == 0)
            {
                _status.NextTrpIndex = 0;
                isveryfirst = true;
                return;
            }
            // The refinement window spans the old and new index with a margin of 2 points. It
            // starts at 1 so the segment j-1..j always exists; e.g. minidx 40 and an old index of
            // 37 give 35..42.
            int startidx2 = Math.Min(minidx, _status.NextTrpIndex) - 2; if (startidx2 < 1) startidx2 = 1;
            int stopidx2 = Math.Max(minidx, _status.NextTrpIndex) + 2; if (stopidx2 > aTrack_end) stopidx2 = aTrack_end;

            // A window of one index has no segment to test, so the fix counts as lost.
            if (startidx2 == stopidx2)
            {
                _status.LostRoute = true;
                return;
            }

            int bestpointidx = -1;
            mindist = double.MaxValue;
            Coordinate foot = null;
            for (int j = startidx2; j <= stopidx2; j++)
            {
                int courseDev = 0;
                // Only segments reporting courseDev 0 are candidates; if none qualifies, the
                // nearest track point in the window is used instead.
                double dist = Calculations.CalcDistancePointLine(_track[j - 1].Coordinate, _track[j].Coordinate, curpos, ref courseDev, ref foot);
                if (courseDev == 0 && dist < mindist)
                {
                    bestpointidx = j;
                    mindist = dist;
                }
            }
            if (mindist == double.MaxValue)
            {
                for (int k = startidx2; k <= stopidx2; k++)
                {
                    double dist = Calculations.CalcDistanceMeter(_track[k].Coordinate, curpos);
                    if (dist < mindist)
                    {
                        bestpointidx = k;
                        mindist = dist;
                    }
                }
            }

            // The fix is lost when it is still over 150 m off. The setter only counts, and
            // LostRoute reads true from the second consecutive lost fix.
            if (bestpointidx == -1 || mindist > Q__Settings__assi_gpsonline__offroutemeter)
            {
                _status.LostBackCourse = Calculations.CalcCourse(curpos, foot);
                _status.LostBackDist = mindist;
                _status.LostRoute = true;
                return;
            }
            _status.LostRoute = false;

            // Marks the snapped point Passed and compares its course with the GPS course: a
            // difference over 170° at more than 3 km/h flags wrong direction.
            _status.NextTrpIndex = bestpointidx;
            ((Trackpoint)_track[_status.NextTrpIndex]).Passed = true;

            double coursediff = Calculations.CalcAngleBetween(_track[_status.NextTrpIndex].Course, curpos.Course);
            _status.navi_wrongdirection = coursediff > 170 && curpos.Speed > 3;
        }

        private void SetAnweisungSpeech(float speed_kmh)
        {
            string SpeechString = "";
            bool sagen = false;
            double senkspeed = 1;
            // senkspeed is 1, so the bands compare the plain seconds to the maneuver.
            double next_grobberseconds = _status.NextSeconds * senkspeed;
            // Cases are in priority order. Each band sets its bs_ flag so it speaks once per
            // maneuver unless SayitNow is set, and Clear resets the flags when the maneuver
            // changes.
            if (_currentManeuver != null)
            {
                if (_currentManeuver.Maneuver == (int)eManeuver.Start)
                {
                    SpeechString = _currentManeuver.Info;
                    sagen = true;
                }
                else if (_status.Arrived)
                {
                    SpeechString = _currentManeuver.Info;
                    sagen = true;
                }
                else if (_status.LostRoute)
                {
                    // No text is set here, so the final check emits nothing. Setting
                    // bs_wrongdirection as well keeps the wrong-direction message quiet until the
                    // next Clear.
                    sagen = !_status.bs_offroute || _status.SayitNow;
                    _status.bs_offroute = true;
                    _status.bs_wrongdirection = true;
                }
                else if (_status.navi_wrongdirection)
                {
                    SpeechString = AppResources.NaviMessWrongDirection;
                    sagen = !_status.bs_wrongdirection || _status.SayitNow;
                    _status.bs_wrongdirection = true;
                }
                else if (next_grobberseconds < 4 || _status.NextDistMeter < 50)
                {
                    // This is the final call, under 4 s or 50 m. For example, 300 m at 80 km/h
                    // gives 13 s, which lands in the next band instead.
                    SpeechString = AppResources.VoiceNow + " " + _currentManeuver.Info;
                    sagen = !_status.bs_jetzt || _status.SayitNow;
                    _status.bs_jetzt = true;
                    if(!_status.bs_closetodest && _status.NextManeuverIndex == _maneuvers.Count - 1)
                    {
                        // letzte Abbiegung mit jetzt ansagen, und nach dieser soll nicht den destination text ansagen, denn da is man per definitionem schon 50m daneben
                        _status.bs_closetodest = true;
                    }   
                }
                else if (next_grobberseconds < 15)
                {
                    SpeechString = "In " + Units.ToStringDistSpeech(_status.NextDistMeter, false) + " " + _currentManeuver.Info;
                    sagen = !_status.bs_100 || _status.SayitNow;
                    _status.bs_100 = true;
                    if (!_status.bs_closetodest && _status.NextManeuverIndex == _maneuvers.Count - 1)
                    {
                        // letzte Abbiegung mit jetzt ansagen, und nach dieser soll nicht den destination text ansagen, denn da is man per definitionem schon 50m daneben
                        _status.bs_closetodest = true;
                    } 
                }
                else if (next_grobberseconds < 60 && speed_kmh > 100f)
                {
                    // Early call, used only above 100 km/h and less than a minute away.
                    SpeechString = "In " + Units.ToStringDistSpeech(_status.NextDistMeter, false) + " " + _currentManeuver.Info;
                    sagen = !_status.bs_2000 || _status.SayitNow;
                    _status.bs_2000 = true;
                }
                else if (_status.SayitNow)
                {
                    SpeechString = "In " + Units.ToStringDistSpeech(_status.NextDistMeter, false) + " " + _currentManeuver.Info;
                    sagen = true;
                }

            }
            // Slashes become spaces so that abbreviations next to them get the space-bounded form
            // Translate matches.
            if (sagen && !String.IsNullOrEmpty(SpeechString))
            {
                String val;
                val = "\\";
                if (SpeechString.Contains(val))
                    SpeechString = SpeechString.Replace(val, " ");
                val = "/";
                if (SpeechString.Contains(val))
                    SpeechString = SpeechString.Replace(val, " ");

                _status.SpeechText = Translate(SpeechString);
            }
        }

        private string Translate(String speech)
        {
            // The resource is split on '|' once; indices 0 to 3 must exist for the four
            // abbreviations.
            if (_translate == null)
                _translate = AppResources.TextRoads.Split('|');
            // The trailing space lets an abbreviation at the very end match. For example, 'Main
            // St' becomes 'Main St ', and ' st ' is then replaced case-insensitively.
            speech += " ";
            speech = System.Text.RegularExpressions.Regex.Replace(speech, " rd ", " " + _translate[0] + " ",
                                                               System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            speech = System.Text.RegularExpressions.Regex.Replace(speech, " st ", " " + _translate[1] + " ",
                                                               System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            speech = System.Text.RegularExpressions.Regex.Replace(speech, " av ", " " + _translate[2] + " ",
                                                               System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            speech = System.Text.RegularExpressions.Regex.Replace(speech, " dr ", " " + _translate[3] + " ",
                                                               System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // For roundabout texts with a one-digit exit number followed by a dot, the word
            // Ausfahrt is moved to the end, e.g. 'Kreisverkehr Ausfahrt 2. nehmen' ends with
            // 'Ausfahrt'.
            if (System.Text.RegularExpressions.Regex.IsMatch(speech, ".*?Kreisverkehr.*?Ausfahrt \\d\\."))
            {
                speech = speech.Replace("Ausfahrt ", " ")+ " Ausfahrt";
            }
            return speech;
        }


        #endregion
    }
}
