using System;
using LanraVia.Geo;
using LanraVia.Maps.Projection;
using SQLite;
using LanraVia.Files;
#if DEBUG
using System.IO;
#endif
using Newtonsoft.Json;
using LanraVia.Cyterix;
using System.Linq;
using LanraVia.Crypt.Blowfish;
using System.ComponentModel;

namespace LanraVia.Db
{
	public class MapItem : IMark, INotifyPropertyChanged
	{
        /// <summary>
        /// Flags of an online tile layer: Transparency marks an overlay drawn over the base map.
        /// </summary>
        public static class TileFlags
        {
            public const int Transparency = 0x00000004;
        }

		#region data  
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }                                 //interne DB-Id. Kann in DB nach einem Clone  verschieden sein.

        [Indexed]
        public int IdCat { get; set; } = 0;                                  //parrent category
        [Indexed]
        public bool Deleted { get; set; } = false;                           //set if deleted 

		string _name;
        [Indexed]
		public string Name
        {
            get { return _name; }
            set { if (value != _name) { _name = value; NotifyPropertyChanged("Name"); } }
        }
       
        string _info;
        public string Info { get { return _info; } set { if (value != _info) { _info = value; NotifyPropertyChanged("Info"); } } }
        
        bool _visible;
        [Indexed]
        public bool Visible { get { return _visible; } set { if (value != _visible) { _visible = value; NotifyPropertyChanged("Visible"); } } }
        
        bool _selected;
        [Ignore]
        public bool Selected { get { return _selected; } set { if (value != _selected) { _selected = value; NotifyPropertyChanged("Selected"); } } }
       
        [Ignore]
        public String Summary { get; set; }

        public string Source { get; set; }                                      //??? from where did we get this ???
        public int Flags { get; set; } = 0;                                     //SourceTypeFlags
        public int Rating { get; set; } = 0;                                    //nice to have
        public int Layer { get; set; } = 0;                                     //nice to have
        
		public DateTime Datetime { get; set; }            		//the datetime when the workspace was made
        public DateTime Created { get; set; }               	//the datetime when the workspace was created
        public DateTime Modified { get; set; }                  //the datetime when the workspace was modified
       
        [Ignore]
        public DateTime DatetimeLocal { get { return default(DateTime); } }

        [Ignore]
        public IMark Clone
        {
            get
            {
                var m = (IMark)(this.MemberwiseClone());
                m.Id = 0;                                   //not in DB
                m.IdCat = 0;                                //not in cat. (might be still in project)
                return m;
            }
        }

        [Ignore]
        public Links Links { get { return Db.Links.Create(LinksXml); } set { LinksXml = value?.ToXml(); } }

        public string LinksXml { get; set; }

        #endregion

        #region flagit Items - MapItem
        #region flag flag1 "needs un/crypt"
        /// <summary>
        ///  crypted/uncrypted
        /// </summary>
        /// <returns></returns>
        [Ignore]
        public bool Crypted_1
        {
            get { return Flags.IsFlagSet(1); }
            set
            {
                var fl = Flags;
                fl.FlagSet(1, value);
                Flags = fl;
            }
        }
        #endregion

        #region flag (fixes)

        [Ignore]
        public bool NeedOnlineActivation { get { return Flags.IsFlagSet(2); } set { var fl = Flags; fl.FlagSet(2, value); Flags = fl; } }
		public byte[] ModuleId { get; set; }
        public string GetModuleId()
        {
            return BlowfishECB.DecryptQuickToString(ModuleIdPassword, ModuleId);
        }
        public void SetModuleId(string moduleid_uncrypted)
        {
            if (string.IsNullOrEmpty(moduleid_uncrypted))
            {//remove module id
                NeedOnlineActivation = false;
                ModuleId = null;
            }
            else
            {//set new module id
                this.ModuleId = BlowfishECB.EncryptQuick(ModuleIdPassword, moduleid_uncrypted); 
                NeedOnlineActivation = true;
            }
        }
        [Ignore]
        string ModuleIdPassword { get { return HelperX.GetHash8(
            System.IO.Path.GetFileName(Url.ToLower())); } }
        #endregion

        public string CacheFileVersionSuffix { get { return IsOfflineMap ? "_v1" : ""; } }
        #endregion

        /// <summary>
        /// wird von FileMapchooser2 verwendet, um ein MapExtend bzw Mark Mapitem 
        /// anzulegen. Dem MapItem fehlt dann noch die Kalibrierung
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static MapItem NewMapNotCalibrated(string path)
        {
            return new MapItem() { Calibration = null, Url = path, Name = System.IO.Path.GetFileName(path) };
        }

		#region Map - properties MapItem


		public string Url { get; set; }
        public string Params { get; set; }
        public int MinZoomLevel { get; set; } = 0;                              //mapsforge, weitere... ??
        public int MaxZoomLevel { get; set; } = 32;                             //mapsforge, weitere... ??
        public int Scale { get; set; }
        public double AreaNorth { get; set; } = 90;
        public double AreaSouth { get; set; } = -90;
        public double AreaWest { get; set; } = -180;
        public double AreaEast { get; set; } = 180;
        

        public LocationArea Area(double expand_percent = 0)
        {
            if (IsGlobal) return new LocationArea(89.9999, -179.9999, -89.9999, 179.9999);
            var exp_y = (AreaNorth - AreaSouth) * expand_percent / 100;
            var exp_x = (AreaEast - AreaWest) * expand_percent / 100;

            return new LocationArea(AreaNorth + exp_y, AreaWest - exp_x, AreaSouth - exp_y, AreaEast + exp_x);
        }


        public bool IsDem { get { return Filetypes.MatchContent(Url, Subtype.Dem); } }

        public bool IsOnlinePoiLayer { get { return Flags.IsFlagSet((int)SourceTypeFlags.IsOnlinePoiLayer); } }

        public bool IsOfflinePoiLayer { get { return Filetypes.MatchContent(Url, Subtype.Poi); } }   
        
        public bool IsPoiLayer { get { return this.IsOfflinePoiLayer || this.IsOnlinePoiLayer; } }

        public bool IsVectormap { get { return Filetypes.MatchContent(Url, Subtype.Vectormap); } }
        

        public bool IsCyterix { get { return Url.EndsWithCaseInvariant(".cyterix"); } }
       
		public bool IsMapsforgeMap { get { return Url.EndsWithCaseInvariant(".map"); } }

        public bool IsMapsforgePoi { get { return Url.EndsWithCaseInvariant(".poi"); } }

        public bool IsTelogis { get { return Url.EndsWithCaseInvariant(".qgbfs"); } }

        public bool IsMicrosoft { get { return Source != null && Source.StartsWith("microsoftmap_style_"); } }

        public bool IsGlobal { get { return AreaNorth == 0 && AreaEast == 0 && AreaSouth == 0 && AreaWest == 0; } }

        public bool IsOfflineMap { get { return !IsOnlineMap; } }

        public bool IsInternalMap { get { return Flags.IsFlagSet((int)SourceTypeFlags.IsInternal); } }

        public bool IsOnlineMap { get { return Url != null && Url.ToLower().StartsWith("http"); } }

        public bool UseServerAuto { get { return IsOnlineMap && Flags.IsFlagSet((int)SourceTypeFlags.UseServerAutomatic); } }

        public bool UseServer { get { return IsOnlineMap && Flags.IsFlagNotSet((int)SourceTypeFlags.DontUseServer); } }

        public bool UseCache { get { return Flags.IsFlagSet((int)SourceTypeFlags.UseCache) ||
                    (IsOnlineMap && Flags.IsFlagNotSet((int)SourceTypeFlags.DontUseCache) && Flags.IsFlagNotSet((int)SourceTypeFlags.UseServerAutomatic)); } }

        [Ignore]
        public string Cachefile { get; set; }

        [Ignore]
        public String ImageExt { get; set; }       //.png / .jpg


        #endregion

        public override string ToString()
        {
            return Name;
        }

        #region serialized and desirialized: MapItem.CalibrationInfo, Cyterix Settings
        /// <summary>  Verwaltet die Kurz-Kalibrierinfo für eine Offline-Karte (Datei).
        /// Wird eine Precision von -1 oder -2 geliefert, so ist die Map nicht bkalibriert (im Allgemeinen. -1=Misserfolg, -2=not yet)
        /// </summary>
		public string CalibrationInfoXml { get; set; }
        CalibrationInfo _cali;
		[Ignore]
		public CalibrationInfo Calibration
        {
            get {
                if (_cali == null)
                {
                    if (!string.IsNullOrEmpty(CalibrationInfoXml))
                    {
                        Exception Exc;
                        _cali = HelperX.DeserialiseXmlString<CalibrationInfo>(CalibrationInfoXml, out Exc);
                        if (_cali != null && _cali.Datum == null)
                            _cali.Datum = GeoDatum.WGS84;
                    }
                    else if (IsOnlineMap || IsVectormap || IsDem || IsPoiLayer)
                        _cali = new CalibrationInfo() { DontNeedThis = true };
                    if (_cali == null)
                        _cali = new CalibrationInfo();
                }
                return _cali;
            }
            set
            {
                _cali = value;
                Exception exc;
                string s = HelperX.SerialiseXmlString(value, out exc);
                this.CalibrationInfoXml = s;
            }
        }
        #endregion

        #region serialized and desirialized: MapItem.Vecmapsettings

		public string SettingsXml { get; set; }
        VecmapSettings _vecmapsettings;
		[Ignore]
		public VecmapSettings Vecmapsettings
        {
            get
            {
                if (_vecmapsettings != null) return _vecmapsettings;
                if (!String.IsNullOrEmpty(SettingsXml))
                {
                    Exception e;
                    _vecmapsettings = HelperX.DeserialiseXmlString<VecmapSettings>(SettingsXml, out e);
                }
                if (_vecmapsettings == null)
                    _vecmapsettings = new VecmapSettings();
                return _vecmapsettings;
            }
            set
            {
                _vecmapsettings = value;
                Exception exc;
                string s = HelperX.SerialiseXmlString(value, out exc);
                SettingsXml = s;

                if (!this.Crypted_1)
                    this.Params = string.Empty;
			}
		}

		#endregion

		#region other
		
		[Ignore]
		public byte OverlayAlpha
		{
			get { return (byte)((1.0f - Vecmapsettings.AreaTransparency) * 255); }
		}

		#endregion

        /// <summary>
        /// INTERNAL Cache Settings. Must be int, wird in MapExtension bei CacheMode verwendet, und in AddmapListview. 
        /// Bei != wird die MapExtension nach dem Schließen upgedated und in AddmapList angezeigt.
        /// </summary>
        [Ignore]
        public int CacheModeOptionPicker { get {
                if (this.UseServerAuto) return (int)MapEx.CacheMode.cached; 
                else if (this.UseServer && !this.UseCache) return (int)MapEx.CacheMode.online;
                else if (this.UseServer && this.UseCache) return (int)MapEx.CacheMode.onlineAndCache;
                else if (!this.UseServer && this.UseCache) return (int)MapEx.CacheMode.offline;
                else return (int)MapEx.CacheMode.undefined;
            } 
            set
            {
                var iflags = this.Flags;
                iflags.FlagClear((int)SourceTypeFlags.UseServerAutomatic);
                iflags.FlagClear((int)SourceTypeFlags.DontUseCache);
                iflags.FlagClear((int)SourceTypeFlags.DontUseServer);
                if (value == (int)MapEx.CacheMode.cached) iflags.FlagSet((int)SourceTypeFlags.UseServerAutomatic); 
                else if (value == (int)MapEx.CacheMode.online) iflags.FlagSet((int)SourceTypeFlags.DontUseCache); 
                else if (value == (int)MapEx.CacheMode.offline) iflags.FlagSet((int)SourceTypeFlags.DontUseServer); 
                this.Flags = iflags;
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        ///  Create the OnPropertyChanged method to raise the event
        /// </summary>
        /// <param name="propertyName"></param>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region SQL tools in MapItem
        static string _sqlInsert = "INSERT INTO {0} (IdCat, Name, Info, Visible, Source, Flags, " +
				"Rating, Layer, Datetime, LastUsed, Url, Params, " +
				"MinZoomLevel, MaxZoomLevel, AreaNorth, AreaSouth, AreaWest, AreaEast, ModuleId) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

		static string _sqlCreateTable =
			"CREATE TABLE {0} " +
			" (Id           integer PRIMARY KEY AUTOINCREMENT NOT NULL , " +
			"IdCat        integer , " +
			"Name         varchar , " +
			"Info         string , " +
			"Visible      bool , "	+	//orig. integer
			"Source       varchar , " +
			"Flags        integer , " +
			"Rating       integer , "	+	//diese nur für Marks
			"Layer        integer , "	+	//diese nur für Marks
			"Datetime     datetime , " +
			"LastUsed     datetime , " +
			"Url          varchar , " +
			"Params       varchar , " +

			"SettingsXml  varchar , " +
			"CalibrationInfoXml  varchar , " +

			"MinZoomLevel integer , " +
			"MaxZoomLevel integer , " +
			"AreaNorth    float , " +
			"AreaSouth    float , " +
			"AreaWest     float , " +
			"AreaEast     float , " +

			"ModuleId     blob )";

		#endregion

        #region GET properties (strings)

        public static String SqlCreateTableCmd { get { return _sqlCreateTable; } }

        public static String SqlInsertCmd { get { return _sqlInsert; } }

        public object[] SqlInsertArgs
        {
            get
            {
                return new object[] { IdCat, Name, Info, Visible, 
                    Source, Flags, Rating, Layer, Datetime, Modified, 
                    Url, Params, MinZoomLevel, MaxZoomLevel, 
                    AreaNorth, AreaSouth, AreaWest, AreaEast, 
                    ModuleId};
            }
        }

        #endregion
	}
}
