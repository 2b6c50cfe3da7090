using System;
using LanraVia.Geo;
using SQLite;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using LanraVia.Maps;

namespace LanraVia.Db
{
    /// <summary>
    /// Base für Waypoints (Marks), trackpoints, routepoints und für den Cursor (dieser in der Workspace-DB unter root)
    /// 2017: In der Datenbank gibt es immer einen Eintrag für den Cursor (Flags Cursor=1) und für die Cambasis-Position (Flags Mainmap=2)
    /// Will man den Cursor und die Cambasis all inone Lösung aufstellen, so muss der Code angepasst werden
    /// </summary>
    public class ProjectItem : IMark, IMarkPoint
    {
		#region data
		private int _flags;

        [AutoIncrement, PrimaryKey, JsonIgnore]
        public int Id { get; set; }

        /// <summary>
        /// Erweiterung um Tracks und Routen. Verweist bei ProjectItems auf den Track/Route-Eintrag in der Projekt-Tabelle
        /// daten liegen in dieser ProjectItems-Tabelle
        /// </summary>
        [Indexed, JsonIgnore]
        public int IdParent { get; set; }
    
         
        //Bei flags = Cursor Pos ist ein zwar benötigtes, aber ansonsten ein nicht verwendetes Feld
        [Indexed]
        public int Pos { get; set; } = 0;                                   

        [Indexed, JsonIgnore]
        public bool Deleted { get; set; } = false;                           //set if deleted 

        #region from CTESTOR
        public int Flags { get { return _flags; } set { _flags = value; } }
        //                                              LAT/LON-WERTE:
        //                                              normaler Punkt: 
        //                                              als Arrayindex: 
        //                                              Maps.canvas.MeasurePoints (MP immer Vollstaendig kpl compl benutzt), 
        //                                              relevant ist bzw. benutzt wird aber nur, wenn NormalMark
        //                                              (für Track, Marks und Routepoints)
        //                                              
        //                                              als solitärstehender Punkt:
        //                                              Cursorpos: im Hauptfenster nur Cursorpos kpl compl. LAT.LON ALT: Position des Kamerastandes (gehört also ncht zum Cursor, aber  Wird genutzt als lastmapcenter und angeschlossener Update-Anzeigen Pakete)
        //                                              Cambasis: (Mainpos)

        public double Lat { get; set; }
        public double Lon { get; set; }
        public double Alt { get; set; }
        public bool Visible { get; set; }
        #endregion

        #region inherited from old code 

        /// <summary>
        /// 
        /// </summary>
        /// <returns>ein neues Objekt im speicher, nicht in der DB. muss mit EditableMarks.AddMark in die DB geschrieben werden; 
        /// eventuell noch schreibschutz aufheben (id=0)</returns>                                 
        [Ignore, JsonIgnore]
        public IMark Clone
        {
            get
            {
                var m = (ProjectItem)(this.MemberwiseClone());
                m.Id = 0;                                   //not in DB
                m.IdCat = 0;                                //not in cat. (might be still in project)
                m.IdParent = 0;                             //not in parent track, if it was a trackpoint
                return m;
            }
        }

        [Ignore, JsonIgnore]
        public LocationArea CurrentVisibleArea
        {
            get { return new LocationArea(new Coordinate(Lat, Lon), Alt); }
            set
            {
                Lat = value.Center.Latitude;
                Lon = value.Center.Longitude;
                Alt = value.RadiusInMeter;
                Flags = (int)ProjectItemFlags.Mainmap | (Flags & (int)ProjectItemFlags.WorldmodeGlobe);
            }
        }

        [Ignore, JsonIgnore]
        public Coordinate Cursor
        {
            get { return new Coordinate(Lat, Lon, Alt, 0,0,default(DateTime),  0, 0, 0); }
            set{Lat=value.Latitude;Lon=value.Longitude;Alt=value.Altitude;Flags=(int)ProjectItemFlags.Cursor;}
        }

        [Ignore, JsonIgnore]
        public bool IsCursor { get { return Flags.IsFlagSet((int)ProjectItemFlags.Cursor); } }
        [Ignore, JsonIgnore]
        public bool IsMainmap { get { return Flags.IsFlagSet((int)ProjectItemFlags.Mainmap); } }
        [Ignore, JsonIgnore]
        public Worldmodes Worldmode { 
            get { return Flags.IsFlagNotSet((int)ProjectItemFlags.WorldmodeGlobe)? Worldmodes.Flat: Worldmodes.Globe; }
            set { this._flags.FlagSet((int)ProjectItemFlags.WorldmodeGlobe, value == Worldmodes.Globe); }
        }

        [Ignore, JsonIgnore]
        public bool IsNormalMark { get { return Flags==(int)ProjectItemFlags.None; } }

        #endregion

		#region new for IMarkPoint
		/// <summary>
		/// Zusatz-Info, die auf weiteres, referenziertes Mark hinweist. Bei normalen Marks und Projektwegpunkten bisher nur auf imp.jpg aus GpxFilter2
		/// </summary>
		public string RelativeUid { get { return Source; } set { Source = value; } }
		/// <summary>
		/// 0 für Mainmap, eine Index für 
		/// </summary>
		public int MapwindowIndex { get { return Layer; } set { Layer = value; } }
		#endregion
		#endregion

		#region others interfaces
		//IMark-Interface
		[Ignore, JsonIgnore]
        public int IdCat { get; set; } = 0;                     //for compatable with marks when using Project mydb.marks!

		[Ignore]
		public string Name { get; set; }

		[Ignore, JsonIgnore]
		public string Info { get; set; }

		[Ignore, JsonIgnore]
		public String Summary { get; set; }
		[Ignore, JsonIgnore]
		public bool Selected { get; set; }
		[Ignore, JsonIgnore]
		public int Rating { get; set; }
		[Ignore, JsonIgnore]
		public DateTime DatetimeLocal { get { return default(DateTime); } }

		//IMarkPoint-Interface
		[Ignore, JsonIgnore]
		public double Depth { get; set; }
		[Ignore, JsonIgnore]
		public double Course { get; set; }
		[Ignore, JsonIgnore]
		public double Speed { get; set; }
		[Ignore, JsonIgnore]
		public double TotalMeters { get; set; }
		[Ignore, JsonIgnore]
		public double TotalSeconds { get; set; }
		[Ignore, JsonIgnore]
		public DateTime Datetime { get; set; }
		[Ignore, JsonIgnore]
		public Coordinate Coordinate { get; set; }
		[Ignore, JsonIgnore]
        public DateTime Modified { get; set; }                  //the datetime when the workspace was modified
        [Ignore, JsonIgnore]
        public DateTime Created { get; set; }               	//the datetime when the workspace was created

        [Ignore, JsonIgnore]
        public string Source { get; set; }                                      //??? from where did we get this ???
        [Ignore, JsonIgnore]
        public int Layer { get; set; } = 0;                                     //nice to have

        [Ignore, JsonIgnore]
        public Links Links { get; set; }
        #endregion

        private enum ProjectItemFlags                                   //flags for ProjectItem
		{
			None=0,
			Cursor = 1,													//the cursor of a mapwindow ( LAT/LON/ALT is position; not used for cursor: DATE, KN, KM, COG) 
			Mainmap = 2,												//the map centerpoint of a mapwindow (LAT/LON/ALT = Map-WorldCoordinates; ALT =  Eyelevel in meter, 
                                                                        //from this poin the zoomscale can calculate the visible distance of the along the map-surface
																		// dist = Sqrt(EyeLevel * 2*R + EyeLevel²), R=WGS84-Radius (6,378.137) (also for none globemaps)
			WorldmodeGlobe = 4,											//Set if in globe-mode
		}
	}
}
