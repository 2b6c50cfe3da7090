/*
 * Searches the records already stored in the app's viewmodel instead of an online service. It
 * picks waypoints, routes, tracks, maps or categories by the job's Datatype and wraps each found
 * record in its matching Ex type. For routes and tracks, an optional area restriction is first
 * turned into a filter on parent ids and combined with Phrase. Any exception becomes ErrorMessage,
 * and a Datatype without a branch gives an empty result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Db;

namespace LanraVia.Portal
{
    internal class LocalDatabaseSearch : IOnlinePortal
    {
        public string Description
        {
            get { return "Search in my qmvs"; }
        }

        public List<Category> Categories
        {
            // No categories: callers get null, not an empty list.
            get { return null; }
        }

        /// <summary>
        /// Runs synchronously because nothing is awaited, so the returned task is already complete.
        /// </summary>
        async Task<SearchResults> IOnlinePortal.Search(SearchJob thissearch)
        {
            var results = new SearchResults();
            results.Tag = thissearch.Tag;
            try
            {
                if (thissearch.Datatype == EnumsConsts.eDatatypes.Waypoint)
                {
                    foreach (IMark mark in thissearch.Viewmodel.GetWaypoints(0, null, thissearch.Phrase))
                    {
                        results.Marks.Add(new WaypointEx((Waypoint)mark, thissearch.Viewmodel));
                    }
                }
                else if (thissearch.Datatype == EnumsConsts.eDatatypes.Route)
                {
                    if (thissearch.PointsInArea != null)
                    {
                        // Finds the ids of routes that own route waypoints inside PointsInArea.
                        // When there are none, the search ends with empty results and no route
                        // query runs.
                        string ids = thissearch.Viewmodel.GetParentsIdInArea<RouteWaypoint>(thissearch.PointsInArea);
                        if (string.IsNullOrEmpty(ids))
                            return results;

                        // The combined filter is written back into thissearch.Phrase, so the job
                        // keeps it after this call.
                        thissearch.Phrase = HelperSql.CombineWhere(new[] { thissearch.Phrase, ids });
                    }

                    foreach (IMark mark in thissearch.Viewmodel.GetRoutes(0, null, thissearch.Phrase))
                    {
                        results.Marks.Add(new RouteEx((Route)mark, thissearch.Viewmodel));
                    }
                }
                else if (thissearch.Datatype == EnumsConsts.eDatatypes.Track)
                {
                    if (thissearch.PointsInArea != null)
                    {
                        // Same area filter as for routes, using trackpoints to find their parent
                        // tracks.
                        string ids = thissearch.Viewmodel.GetParentsIdInArea<Trackpoint>(thissearch.PointsInArea);
                        if (string.IsNullOrEmpty(ids))
                            return results;

                        thissearch.Phrase = HelperSql.CombineWhere(new[] { thissearch.Phrase, ids });
                    }

                    foreach (IMark mark in thissearch.Viewmodel.GetTracks(0, null, thissearch.Phrase))
                    {
                        results.Marks.Add(new TrackEx((Track)mark, thissearch.Viewmodel));
                    }
                }
                else if (thissearch.Datatype == EnumsConsts.eDatatypes.Map)
                {
                    foreach (IMark mark in thissearch.Viewmodel.GetMaps(0, null, thissearch.Phrase))
                    {
                        results.Marks.Add(new MapEx((MapItem)mark, thissearch.Viewmodel));
                    }
                }
                else if (thissearch.Datatype == EnumsConsts.eDatatypes.Categorie)
                {
                    foreach (IMark mark in thissearch.Viewmodel.GetCategories(0, (string)null, thissearch.Phrase))
                    {
                        results.Marks.Add(new CatEx((Categorie)mark, thissearch.Viewmodel));
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text is kept. Marks added before the failure stay in the
                // result.
                results.ErrorMessage = ex.Message;
            }

            results.Tag = thissearch.Tag;
            return results;
        }
    }
}
