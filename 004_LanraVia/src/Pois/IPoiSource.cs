/*
 * A POI source that lists categories and turns a POI mark into a waypoint mark. For a given
 * filter, it also builds the table name, the where clause and the SQL.
 */
using System.Collections.Generic;
using LanraVia.Db;
using LanraVia.Cyterix;
using LanraVia.Portal;


namespace LanraVia.Pois
{
	public interface IPoiSource
	{
		List<Category> PoiCategories { get; }

		IMark ToWp(IMark poimark);

		ViewModel Viewmodel { get; }

		RenderThemeEx RenderthemeEx { get; set; }

		void GetQueryParams(string filter, out string tablename, out string where, out string sql);
	}
}
