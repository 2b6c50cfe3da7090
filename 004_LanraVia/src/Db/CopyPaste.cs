/*
 * Static clipboard for marks, shared by every caller. InitCopy starts a new empty list and records
 * the source viewmodel, source category and cut flag. AddToClip then wraps each mark together with
 * that source viewmodel. Paste either moves the marks by giving them a new category, or saves
 * hidden clones into the destination, deleting the originals when cutting. AddToClip and Clear use
 * the list that InitCopy creates, and Datatype reads the category it stores, so InitCopy must run
 * first.
 */
using LanraVia.Localization;
using System;
using System.Collections.Generic;

namespace LanraVia.Db
{
    public class CopyPaste
    {
        private static List<IMarkEx> _clipboardMarks;
        private static bool _cut;

        private static ViewModel _sourceViewmodel;
        private static Categorie _sourceCat;


        public static List<IMarkEx> MarksInClip
        {
            get
            {
                return _clipboardMarks;
            }
        }
        /// <summary>
        /// Returns 0 before any InitCopy, so callers can test the clipboard without a null check.
        /// </summary>
        public static int Count
        {
            get
            {
                if (_clipboardMarks == null)
                {
                    return 0;
                }
                else
                {
                    return _clipboardMarks.Count;
                }
            }
        }

        public static EnumsConsts.eDatatypes Datatype
        {
            get
            {
                return _sourceCat.Datatype;
            }
        }

        public static void InitCopy(ViewModel source_viewmodel, Categorie source_cat, bool cut)
        {
            _clipboardMarks = new List<IMarkEx>();

            _sourceViewmodel = source_viewmodel;
            _sourceCat = source_cat;
            _cut = cut;
        }

        /// <summary>
        /// Only a Route destination accepts a paste, and only when the clipboard holds
        /// Waypoint-type marks: waypoints onto a Route give true, while waypoints onto any other
        /// datatype give false.
        /// </summary>
        public static bool CanPaste(EnumsConsts.eDatatypes dest)
        {
            if (Count == 0)
            {
                return false;
            }

            switch (dest)
            {
                case EnumsConsts.eDatatypes.Route:
                    return Datatype == EnumsConsts.eDatatypes.Waypoint;

                default:
                    return false;
            }
        }

        public static void AddToClip(IMark mark)
        {
            _clipboardMarks.Add(DbHelper.NewMarkEx(mark, _sourceViewmodel, null, null));
        }

        public static List<int> Paste(ViewModel dest_viewmodel, Categorie dest_cat, out string message)
        {
            bool same_table = false;

            if (Count == 0)
            {
                message = AppResources.CopyPasteNothing;
                return null;
            }

            //cut same cat
            if (dest_viewmodel.Equals(_sourceViewmodel) && _sourceCat.Id == dest_cat.Id)
            {
                // Pasting into the very same category skips the datatype check below and marks the
                // clones with a " duplicate" name suffix.
                same_table = true;
            }

            else if (_sourceCat.Datatype != dest_cat.Datatype)
            {
                // Any other target category must have the same datatype as the source category.
                message = string.Format(AppResources.CopyPasteOnlyTable, _sourceCat.Datatype.ToString());
                return null;
            }

            try
            {
                var new_ids = new List<int>();

                foreach (var mark_ex in _clipboardMarks)
                {
                    //cut other cat
                    if (dest_viewmodel.Equals(_sourceViewmodel) && _sourceCat.Id != dest_cat.Id && _cut)
                    {
                        // A cut into another category of the same viewmodel moves the existing
                        // record: only its category changes, and no clone is made or deleted.
                        mark_ex.Mark.IdCat = dest_cat.Id;
                        int new_id = dest_viewmodel.SaveMark(mark_ex.Mark);
                        new_ids.Add(new_id);
                    }

                    else
                    {
                        //clone
                        var ex = mark_ex.Clone as IMarkEx;
                        // The clone is rebound to the destination viewmodel and starts hidden,
                        // whatever the original's visibility was.
                        ex.Viewmodel = dest_viewmodel;
                        ex.Mark.IdCat = dest_cat.Id;
                        ex.Mark.Visible = false;

                        if (same_table)
                        {
                            ex.Mark.Name = ex.Mark.Name + " duplicate";
                        }
                        ex.Save(true);
                        // The id is read after Save, so it is the id the saved clone ended up
                        // with.
                        new_ids.Add(ex.Mark.Id);

                        if (_cut)
                        {
                            // On a cut, the original is deleted only after its clone has been
                            // saved.
                            _sourceViewmodel.DeleteItem(mark_ex.Mark, DeleteMode.Delete);
                        }
                    }
                }
                // The reported number is the clipboard size, not the count of ids returned.
                message = string.Format(AppResources.CopyPastePasted, DbHelper.CountRecords(EnumsConsts.eDatatypes.Record, Count));

                // A cut empties the clipboard, while a copy keeps it so the same marks can be
                // pasted again.
                if (_cut)
                {
                    Clear();
                }
                return new_ids;
            }
            catch (Exception ex)
            {
                // Marks processed before the exception stay saved or moved; the caller only gets
                // null and the exception text.
                message = ex.Message;
                return null;
            }
        }

        public static void Clear()
        {
            _clipboardMarks.Clear();
        }
    }
}
