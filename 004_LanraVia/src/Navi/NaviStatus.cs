/*
 * Holds the mutable guidance state that DirectionsOnroad writes on each fix: distances, seconds,
 * texts, symbol, zoom hints and off-route data. Values persist between fixes. Clear resets only
 * the lost counter, the bs_ speech flags other than bs_closetodest, wrong direction and Arrived;
 * indices, distances and texts stay in place. LostRoute is a counter behind a bool, so a single
 * bad fix does not count as lost. The statistic members are plain properties, and InitFromRoute
 * does nothing.
 */
using System;
using LanraVia.Db;
using LanraVia.Db.Style;

namespace LanraVia.Navi
{
    #region  Class NaviStatus
    public class NaviStatus : IStatistic
    {
        #region  Fields / Properties
        bool _busy = false;
        
        public bool ResultOk { get; set; }
        /// <summary>
        /// Returns a new instance, marked not OK, on every read.
        /// </summary>
        public static NaviStatus Empty { get { return  new NaviStatus()     { ResultOk = false}; } }
        public string ResultSummary;

        public eManeuver Symbol;
        public double SymbolRotation;
        public string NextInfo1, NextInfo2, NextInfo3;
        public bool IsBusy
        {
            get { return _busy; }
            set { _busy = value; }
        }

        string _nextDistanceText;
        public string NextDirectionText;
        public string DestDistanceText;
        public string DestArrivalText;

        public string NextDistanceText
        {
            get { return _nextDistanceText; }
            set { _nextDistanceText = value; }
        }
#pragma warning disable 108,114
        public Exception Error;
#pragma warning restore 108,114
        public bool IsError
        {
            get { return Error != null;  }
        }

        public bool Arrived;
        int _lostcount;

        /// <summary>
        /// True only from the second consecutive lost report: the first true gives a count of 1
        /// (false), the second gives 2 (true). Setting false zeroes the count and the back-to-route
        /// distance and course.
        /// </summary>
        public bool LostRoute
        {
            get { return _lostcount > 1; }
            set
            {
                if (value == true)
                {
                    _lostcount++;
                    
                }
                else
                {
                    _lostcount = 0;
                    LostBackDist = 0;
                    LostBackCourse = 0;
                }
            }
        }

        public double LostBackDist;
        public double LostBackCourse;
        public int NextManeuverIndex;
        public int LastRwpPosPassed;
        public string SpeechText;
        public bool DontTalk;
        public double NextDistMeter;
        public double DestDistMeter;
        public double TotalDistMeter0;
        public double TotalDistMeter;
        public double DistanceTravelledRoadbookMeter;
        public double NextSeconds;
        public double DestSeconds;
        public double TotalSeconds;
        public double NextBearingDegree;
        
        public int NextTrpIndex;
        public float Autozoom;
        public double AutozoomAreaWidth;

        // sprachausgabe
        public bool bs_jetzt, bs_100, bs_500, bs_1000,bs_2000, bs_offroute, bs_wrongdirection, bs_closetodest;
        public bool navi_wrongdirection;
        #endregion


        #region IStatistics implementation

        public void InitFromRoute(RouteEx route)
        {
        }

        public double LengthMeters { get; set; }

        public double DurationSeconds { get; set; }

        public DateTime StartTime { get; set; }

        public int CountPoints { get; set; }

        public int AscentMeters { get; set; }


        public int DescentMeters { get; set; }

        public int Calories { get; set; }

        public int AvgCadence { get; set; }

        public double MaxSpeed { get; set; }

        #endregion

        public void Clear()
      {
          _lostcount = 0;

          bs_jetzt = false;
          bs_100 = false;
          bs_500 = false;
          bs_1000 = false;
          bs_2000 = false;
          bs_offroute = false;
          bs_wrongdirection = false;
          LostRoute =false ;
          navi_wrongdirection = false;
          Arrived = false;
      }
        
       /// <summary>
       /// Starts true, which lets every speech band repeat its announcement on each fix until it is
       /// set false.
       /// </summary>
       public bool SayitNow=true; 
    }
    #endregion
}
