/*
 * Describes the fixed default databases. For each DbType, GetDbNameAndProperties returns the
 * display name, the tables to create, the datatype flags and, where one exists, the same name in
 * the other of the German and English resources. Tables come from GetTable, which builds a fresh
 * Categorie with a datatype and a name for each TableType. All names except the GpsOnline one are
 * localized, which is why AlternativeName supplies the other language's text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;

using LanraVia.Declares;
using LanraVia.Localization;
using LanraVia.Db.Style;
using System.Globalization;

namespace LanraVia.Db
	{
	public class DefaultDbs
		{
		public enum DbType { MyData=1, GpsOnline=2, SharedLocations=3, OnlineMapsPois=4, MyMaps=5 }
		public enum TableType { Tracklogs=1, Mobs=2, ActiveRoute=3, SharedLocations=4, SharedTracklogs=5, Packages = 6 }

		private static string AlternativeName(string dbname)
			{
			// Reads each default database name from the resources in both German and English and
			// returns the other language's text on an exact, case-sensitive match; the German
			// MyData text, for example, gives the English one. Names that match none, including
			// 'GpsOnlineLogs', give an empty string.
			CultureInfo de = new CultureInfo("de");
			CultureInfo en = new CultureInfo("en");
			 var mydatade = LanraVia.Localization.AppResources.ResourceManager.GetString("DbMyData", de);
			 var mydataen = LanraVia.Localization.AppResources.ResourceManager.GetString("DbMyData", en);
			 var locsde = LanraVia.Localization.AppResources.ResourceManager.GetString("DbSharedLocations", de);
			 var locsen = LanraVia.Localization.AppResources.ResourceManager.GetString("DbSharedLocations", en);
			 var poisde = LanraVia.Localization.AppResources.ResourceManager.GetString("DbOnlineMapsPois", de);
			 var poisen = LanraVia.Localization.AppResources.ResourceManager.GetString("DbOnlineMapsPois", en);
			 var mapsde = LanraVia.Localization.AppResources.ResourceManager.GetString("DbMyMaps", de);
			 var mapsen = LanraVia.Localization.AppResources.ResourceManager.GetString("DbMyMaps", en);
			if (dbname == mydatade) return mydataen;
			if (dbname == mydataen) return mydatade;
			if (dbname == locsde)  return locsen;
			if (dbname == locsen) return locsde;
			if (dbname == poisde) return poisen;
			if (dbname == poisen) return poisde;
			if (dbname == mapsde) return mapsen;
			if (dbname == mapsen) return mapsde;
			return "";
			}

		// assigns name and tables and tables flags for the default databases
		public static string GetDbNameAndProperties(DbType dbtype, out EnumsConsts.eDatatypes flags, out List<Categorie> tables, out string alternativename)
			{
			// alternativename stays empty for GpsOnline and unknown types; the other cases fill it
			// from the current-language name. flags is All for MyData, Map for MyMaps and None
			// elsewhere. Only GpsOnline and SharedLocations start with tables.
			alternativename = "";
			switch (dbtype)
				{
				case DbType.GpsOnline:
					tables = new List<Categorie> { GetTable(TableType.ActiveRoute), GetTable(TableType.Mobs), GetTable(TableType.Tracklogs) };
					flags = EnumsConsts.eDatatypes.None;
					return "GpsOnlineLogs";
				case DbType.MyData:
					tables = new List<Categorie> { };
					flags = EnumsConsts.eDatatypes.All;
					alternativename = AlternativeName(LanraVia.Localization.AppResources.DbMyData);
					return LanraVia.Localization.AppResources.DbMyData;
				case DbType.SharedLocations:
					tables = new List<Categorie> { GetTable(TableType.SharedTracklogs), GetTable(TableType.SharedLocations) };
					flags = EnumsConsts.eDatatypes.None;
					alternativename = AlternativeName(LanraVia.Localization.AppResources.DbSharedLocations);
					return LanraVia.Localization.AppResources.DbSharedLocations;
				case DbType.OnlineMapsPois:
					tables = new List<Categorie> { };
					flags = EnumsConsts.eDatatypes.None;
					alternativename = AlternativeName(LanraVia.Localization.AppResources.DbOnlineMapsPois); 
					return LanraVia.Localization.AppResources.DbOnlineMapsPois;
				case DbType.MyMaps:
					tables = new List<Categorie> { };
					flags = EnumsConsts.eDatatypes.Map;
					alternativename = AlternativeName(LanraVia.Localization.AppResources.DbMyMaps);
					return LanraVia.Localization.AppResources.DbMyMaps;
				}
			// An unlisted DbType gets an empty name, no tables and no flags.
			tables = new List<Categorie>();
			flags = EnumsConsts.eDatatypes.None;
			return "";
			}

		public static Categorie GetTable(TableType tabletype)
			{
			// Each call builds a new Categorie with only Datatype and Name set, so no Id is
			// assigned here. Tracklogs and SharedTracklogs give the same track table named
			// 'Tracklogs'. An unlisted TableType gives null.
			switch (tabletype)
				{
				case TableType.Tracklogs:
				case TableType.SharedTracklogs:
					return new Categorie { Datatype = EnumsConsts.eDatatypes.Track, Name = "Tracklogs" };
				case TableType.Mobs:
					return new Categorie { Datatype = EnumsConsts.eDatatypes.Waypoint, Name = "Mob locations" };
				case TableType.ActiveRoute:
					return new Categorie { Datatype = EnumsConsts.eDatatypes.Route, Name = "Active route" };
				case TableType.SharedLocations:
					return new Categorie { Datatype = EnumsConsts.eDatatypes.Waypoint, Name = LanraVia.Localization.AppResources.TextShared };
				case TableType.Packages:
					return new Categorie { Datatype = EnumsConsts.eDatatypes.Map, Name = LanraVia.Localization.AppResources.TextPackages };
				}
			return null;
			}

		}
	}
