/*
 * Opens MarkInfoPage for a mark and returns a task that completes when the page reports how
 * editing ended. Both EditMark overloads fall back to the active database when no view model is
 * given, and assign a default category when IdCat is 0. NewMark creates an empty mark of the
 * requested type, edits it and reports its Id only if it was saved.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanraVia.Db;
using static LanraVia.Db.EnumsConsts;

namespace BraroTec.Db
{
    public class MarkInfo
    {
        internal static Task<eMarkInfoResult> EditMark(IMarkEx markex)
        {
            if (markex.Viewmodel == null)
                markex.Viewmodel = App.AllMyData.ActiveDb;

            if (markex.Mark.IdCat == 0)
                markex.Viewmodel.SetDefaultCategorieIfNull(markex.Mark);

            // The task does not complete with PushAsync. MarkInfoPage completes it from
            // OnDisappearing, so awaiting it waits for the user to leave the editor.
            var tcs = new TaskCompletionSource<eMarkInfoResult>();
            var page = new MarkInfoPage(markex, tcs);
            HelperXF.CurrentPage.Navigation.PushAsync(page, App.Animate);

            return tcs.Task;
        }

        /// <summary>
        /// point_idx and tab_idx are passed through so a track or route can open on its points tab.
        /// </summary>
        internal static Task<eMarkInfoResult> EditMark(IMark mark, ViewModel viewmodel, int point_idx = -1, int tab_idx = -1)
        {
            if (viewmodel == null)
                viewmodel = App.AllMyData.ActiveDb;

            if (mark.IdCat == 0)
                viewmodel.SetDefaultCategorieIfNull(mark);

            var markex = DbHelper.NewMarkEx(mark, viewmodel);

            var tcs = new TaskCompletionSource<eMarkInfoResult>();
            var page = new MarkInfoPage(markex, tcs, point_idx, tab_idx);
            HelperXF.CurrentPage.Navigation.PushAsync(page, App.Animate);

            return tcs.Task;
        }

        internal static async Task<int> NewMark(Categorie cat, eDatatypes datatype, ViewModel viewmodel)
        {
            IMark newmark;

            switch (datatype)
            {
                case eDatatypes.Waypoint:
                    newmark = new Waypoint() { IdCat = cat.Id };
                    break;

                case eDatatypes.Track:
                    newmark = new Track() { IdCat = cat.Id };
                    break;

                case eDatatypes.Map:
                    newmark = new MapItem() { IdCat = cat.Id, Url = string.Empty };
                    break;

                case eDatatypes.Route:
                    newmark = new Route() { IdCat = cat.Id, Flags = App.Settings.NaviOptions};
                    break;

                // Any other datatype, including RouteWP, returns 0 without opening the editor.
                default:
                    return 0;
            }
            var rslt = await EditMark(newmark, viewmodel);
            // The Id is read after saving; Unchanged or Deleted results give 0.
            if (rslt == eMarkInfoResult.Saved)
            {
                return newmark.Id;
            }
            return 0;
        }
    }
}
