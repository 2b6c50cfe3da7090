/*
 * Checks a map's URL before the map is opened, and collects, confirms and deletes the files that
 * belong to a removed map mark. CheckMap refuses maps with an empty URL or with a provider URL
 * that still holds its placeholder word, and rewrites one old host to a named host before saving
 * the map. DeleteMarkFiles works in two steps: DeleteMark queues a map's file and tile cache with
 * a size summary and deletes the mark at once. A later DeleteFiles asks once whether to remove all
 * queued files, so DeleteMark must run first for anything to be offered.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using LanraVia.Portal;

namespace BraroTec.Db
{
    public class CheckBeforeOpen
    {
        /// <summary>
        /// Returns whether the map may be opened: false for an empty URL, or after showing a
        /// message while the placeholder is still in the URL; true in all other cases.
        /// </summary>
        public static bool CheckMap(MapEx mapex)
        {
            MapItem mit = mapex.Mark as MapItem;
            if (string.IsNullOrEmpty(mit.Url)) return false;

            if (mit.Url.Contains("wanderreitkarte"))
            {
                if (mit.Url.Contains("MY_TICKET_NO"))
                {
                    // The German text asks the user to replace the placeholder word with their
                    // subscription number in the Url field of the map info.
                    var msg =
@"Wanderreitkarte.de:
Bitte ersetzen Sie zuerst das Wort MY_TICKET_NO durch Ihre Abo-Nummer (im Feld Url in der Karten-Info).";

                    HelperXF.Message(msg, "");
                    return false;
                }
            }

            else if (mit.Url.Contains("185.27.252.211"))
            {
                // Replace swaps every occurrence, so a later check no longer enters this branch;
                // Save(false) is then called on the map.
                mit.Url = mit.Url.Replace("185.27.252.211", "tile.memomaps.de");
                mapex.Save(false);
            }

            return true;
        }
    }

    public class DeleteMarkFiles
    {
        /// <summary>
        /// Queued paths and a summary with one "size   path" line per file, both filled only by
        /// AddFile and shown together in the DeleteFiles dialog.
        /// </summary>
        List<string> files = new List<string>();
        string files_summary = string.Empty;

        /// <summary>
        /// Only map marks queue files: the map file found from the URL and the tile cache found
        /// from the map name. The mark itself is deleted here, and the files stay until DeleteFiles
        /// confirms.
        /// </summary>
        public async void DeleteMark(IMarkEx markex)
        {
            if (markex.Datatype == EnumsConsts.eDatatypes.Map)
            {
                MapItem mi = (MapItem)markex.Mark;
                string file = App.AllMyData.FilenameInData(mi.Url);
                AddFile(file);

                long bytes;
                string cache = App.AllMyData.GetMapCacheName(mi.Name, out bytes);
                AddFile(cache);
            }

            // delete mark
            markex.Viewmodel.DeleteItem(markex.Mark, DeleteMode.Delete);
        }

        // check for existing files
        public async Task DeleteFiles(bool ask, Page page)
        {
            // Does nothing when no file was queued; otherwise one Yes/No dialog covers every
            // queued file.
            if (files != null && files.Count > 0)
            {
                var msg = $"To free up disk-space, delete map-files too ?\n\n{files_summary}";
                if (await page.DisplayAlert("", msg, AppResources.DialogYes, AppResources.DialogNo))
                {
                    string errors = null;
                    foreach (var file in files)
                    {
                        try
                        {
                            App.AllMyData.DeleteFile(file);
                        }
                        catch (Exception ex)
                        {
                            // A failed delete does not stop the loop; each error message is
                            // appended with a blank line in between, and all are shown in one
                            // message afterwards.
                            HelperX.AddToString(ref errors, Environment.NewLine + Environment.NewLine, ex.Message);
                        }
                    }

                    if (!string.IsNullOrEmpty(errors)) HelperXF.Message(errors, "");

                    Navi.RoutingFiles.RefreshList();
                    // With the list set to null, a later DeleteFiles call on this object finds
                    // nothing to offer.
                    files = null;
                }
            }
        }

        /// <summary>
        /// Deletes one file after a Yes answer, shows any error as a message, and refreshes the
        /// file list after the attempt even when it failed.
        /// </summary>
        public async Task DeleteFile(bool ask, Page page, string file)
        {
            var msg = AppResources.AppBarDeleteButtonText + 
                $" ?\n{file}";
            if (await page.DisplayAlert("", msg, AppResources.DialogYes, AppResources.DialogNo))
            {
                try
                {
                    App.AllMyData.DeleteFile(file);
                }
                catch (Exception ex) { HelperXF.Message(ex.Message, ""); };

                Navi.RoutingFiles.RefreshList();
            }
        }

        /// <summary>
        /// Skips empty paths and files for which GetFileSize returns a negative value. For example,
        /// an existing cache adds one summary line with its formatted size and its path with the
        /// data root stripped.
        /// </summary>
        void AddFile(string file)
        {
            if (string.IsNullOrEmpty(file)) return;
            long bytes = App.AllMyData.GetFileSize(file);
            if (bytes > -1)
            {
                HelperX.AddToString(ref files_summary, Environment.NewLine,
                    $"{Units.FormatSizeMem(bytes)}   {DbHelper.StripRoot(file, App.AllMyData)}");
                files.Add(file);
            }
        }
    }

    class Download
    {
    }
}
