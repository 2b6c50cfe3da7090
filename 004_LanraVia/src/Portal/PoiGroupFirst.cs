/*
 * Enums for search and POI grouping. Two enums group POIs at two levels, and flag enums choose
 * which fields and which databases a search covers. Plain enums set the search region, the search
 * backend and the search mode.
 */
using System;
namespace LanraVia.Portal
{
	public enum PoiGroupFirst
	{
		Gastronomy, CultureEntertainmentArts,
		Historical, LeisureRecreationSports, Outdoor,
		Tourism, Accommodation, Finance, Communication, MiscellaneousPublicServices,
		Transportation, Nature, GovernmentalInstitutions, ReligiousPlace, ShopsServices
	};

	[Flags]
	public enum eSearchDbFieldsFlags { None = 0, Name = 1, Info = 2, SqlWhere = 4, Style = 8, Ways = 16 }

	[Flags]
	public enum eSearchInWhichDbs {
		None = 0, Destinations = 1, Favourites = 2, Wps = 4, Tracks = 8, Routes = 16,
		Maps = 32, Qmvs = 64, Categories = 128, Projects = 256,
		/// <summary>
		/// All covers only Wps, Tracks, Routes, Maps and Qmvs, that is 4+8+16+32+64 = 124. It
		/// leaves out Destinations, Favourites, Categories and Projects.
		/// </summary>
		All = Wps + Tracks + Routes + Maps + Qmvs
	};

	/// <summary>
	/// Here All is 1+2+4 = 7, which includes every member.
	/// </summary>
	[Flags]
	public enum eSearchInWhichDbsMappage { CurrentMap = 1, LocalDbs = 2, OnlinePortal = 4, All = CurrentMap + LocalDbs + OnlinePortal };

	/// <summary>
	/// WorldWide has the same value as World, so the two compare equal.
	/// </summary>
	public enum eSearchRegion { World, RadiusAroundMapCursor, RadiusAroundMyLocation, RadiusAroundMapCenter, CurrentMapDetail, EntireCountry, WorldWide = World }

	/// <summary>
	/// Values are given explicitly, and None is 14, not 0, so default(eSearchWhere) is Nominatim.
	/// </summary>
	public enum eSearchWhere { Nominatim=0, NominatimReverse=1, OsmOverpass=2, Database=3, GPSies=4, easyROUTES=5, HERE=6, GeoNamesOrg = 7, Cyterix=8, What3WordsForward=9, What3WordsReverse=10, GoogleGeocode=11,  TourenfahrerDB=12, 
        OpenWeatherMapOrg = 13, None=14, GooglePlaces=15, Wikidata=16 }

	public enum PoiGroupSecond { Wastemanagement, Electricity, Communication, RoadFeatures, MiscellaneousHumanArtifacts, Places };
	public enum eSearchMode { Address, Database, Map, Portal }

}
