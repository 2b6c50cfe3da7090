/*
 * Wraps a list of marks (IMarkEx) that are acted on together. Most derived properties classify the
 * list by its common Datatype, which is None when the list is empty or mixed. Many of them read
 * only the first item and rely on that classification. The crud and save members pass each item to
 * the viewmodel it belongs to: deleting, restoring and reloading go through that viewmodel, and
 * saving groups items by viewmodel and runs one transaction per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Files;
using LanraVia.Gps;
using LanraVia.Localization;

namespace LanraVia.Db
{
    public class Selection : List<IMarkEx>
    {
        bool _dirty;
        /// <summary>
        /// A new instance is made on every access, so adding to the returned selection never
        /// changes another caller's Empty.
        /// </summary>
        public static Selection Empty => new Selection();
        public Selection() { }
        public Selection(IMarkEx markex) { if (markex != null) Add(markex); }
        /// <summary>
        /// A null argument gives an empty selection instead of an exception.
        /// </summary>
        public Selection(IEnumerable<IMarkEx> markex) { if (markex != null) AddRange(markex); }

        #region properties
        /// <summary>
        /// The new list holds the same IMarkEx objects, so changing an item through the clone also
        /// changes it here.
        /// </summary>
        public Selection Clone => new Selection(this);
        /// <summary>
        /// Only the first item's parent is looked up. An empty selection, or an item with no
        /// parent, gives an empty selection.
        /// </summary>
        public Selection Parent
        {
            get
            {
                if (IsEmpty) return Empty;
                var parent = DbHelper.GetParent(this[0]);
                if (parent == null) return Empty;
                return new Selection(parent);
            }
        }
        /// <summary>
        /// A single category returns that mark itself. Otherwise a new Categorie is built that
        /// carries only the first item's IdCat and the common Datatype (None if the items are
        /// mixed). An empty selection gives null.
        /// </summary>
        public Categorie Categorie
        {
            get
            {
                if (IsSingleCategorie) return this[0].Mark as Categorie;
                if (!IsEmpty) return new Categorie { Id = this[0].Mark.IdCat, Datatype = Datatype };
                return null;
            }
        }

        /// <summary>
        /// Groups come out in the order each datatype first appears. For example, [Track, Route,
        /// Track] gives two selections: both tracks, then the route.
        /// </summary>
        public List<Selection> GroupByDatatype()
        {
            var type_groups = new List<Selection>();
            foreach (var datatype in this.Select(m => m.Datatype).Distinct())
            {
                var dt = datatype;
                type_groups.Add(new Selection(this.Where(m => m.Datatype == dt)));
            }
            return type_groups;
        }

        public SelectionCreator Creator { get; set; }
        public override string ToString()
        {
            try
            {
                // A single trackpoint falls through to the record-count text, and any exception
                // while building the text gives an empty string.
                if (IsEmpty) return @"nothing selected";
                if (IsSingleCategorie) return DbHelper.GetDatabaseName(this[0], false) + @"\" + this[0].Mark.Name;
                if ((Count == 1) && (Datatype != EnumsConsts.eDatatypes.Trackpoint)) return this[0]?.Mark.Name;
                return DbHelper.CountRecords(Datatype, Count);
            }
            catch (Exception) { }
            return "";

        }
        /// <summary>
        /// A single category is its own destination. For basic database marks, the first item's
        /// IdCat is looked up in its viewmodel. Any other selection gives null.
        /// </summary>
        public Categorie DestCategorie => IsSingleCategorie ? (Categorie)this[0].Mark : IsBasicDatabaseMark ? DestViewmodel.GetCategorie(this[0].Mark.IdCat) : null;
        public ViewModel DestViewmodel => Count <= 0 ? null : this[0].Viewmodel;

        public UID UidFirstItem => IsEmpty ? UID.Empty : UID.Create(this[0]);
        public IMarkEx MarkExFirstItem => IsEmpty ? null : this[0];
        public IMark MarkFirstItem => IsEmpty ? null : this[0].Mark;
        public EnumsConsts.eDatatypes Datatype => IsAllSameDatatype ? this[0].Datatype : EnumsConsts.eDatatypes.None;
        public bool HasProperViewmodel => IsEmpty ? false : TrueForAll(m => m.Viewmodel != null && !m.Viewmodel.IsTemp);
        public bool HasJpgLinks => IsEmpty ? false : this.Any(m => Links.HasJpg(m.Mark.Links));
        public bool IsStandardDb => IsEmpty ? false : TrueForAll(m => m.Mark.IsStandardDb());
        public bool IsEmpty => Count == 0;
        public bool IsSingle => Count == 1;
        /// <summary>
        /// An empty selection counts as writable, so CanDelete is also true for it. One read-only
        /// item, or one item whose viewmodel is read-only, makes the whole selection read-only.
        /// </summary>
        public bool IsWritable
        {
            get
            {
                foreach (var m in this)
                {
                    if (m.IsReadOnly) return false;
                    if (m.Viewmodel?.IsReadOnly == true) return false;
                }
                return true;
            }
        }
        public bool IsReadOnly => !IsWritable;
        public bool IsAllSameDatatype => !IsEmpty && TrueForAll(m => m.Datatype == this[0].Datatype);
        public bool IsSingleCategorie => IsSingle && Datatype == EnumsConsts.eDatatypes.Categorie;
        public bool IsSingleProject => IsSingle && Datatype == EnumsConsts.eDatatypes.Project;
        public bool IsSingleMap => IsSingle && Datatype == EnumsConsts.eDatatypes.Map;
        public bool IsSingleDrawing => IsSingle && Datatype == EnumsConsts.eDatatypes.Drawing;
        public bool IsSharedLocation => this.FirstOrDefault(m => m.IsSharedLocation()) != null;
        /// <summary>
        /// True when any mark has flag bit 4096 set.
        /// </summary>
        public bool IsActiveNavi => this.Any(m => m.Mark.Flags.IsFlagSet(4096));
        /// <summary>
        /// TrueForAll returns true for an empty list, so this, IsWaypoints and IsIMarkPoints are
        /// true for an empty selection, unlike the guarded tests nearby.
        /// </summary>
        public bool IsRoutes => this.TrueForAll(m => m is RouteEx);
        public bool HasTracksOrRoutesOrWps => this.Any(m => m is RouteEx || m is TrackEx || m is WaypointEx);
        public bool IsSingleRoute => IsSingle && Datatype == EnumsConsts.eDatatypes.Route;
        public bool IsSingleWp => IsSingle && Datatype == EnumsConsts.eDatatypes.Waypoint;
        /// <summary>
        /// IsSingleRoute is checked first, so the cast to RouteEx is only reached for a one-item
        /// route selection.
        /// </summary>
        public bool IsTourPlanning => IsSingleRoute && (MarkExFirstItem as RouteEx).TourPlanner != null;
        public bool IsSingleTrack => IsSingle && Datatype == EnumsConsts.eDatatypes.Track;
        public bool IsMarkpoints => IsEmpty ? false : TrueForAll(m => m.Mark is IMarkPoint);
        public bool IsCategories => IsEmpty ? false : TrueForAll(m => m.Mark is Categorie);
        public bool IsCalpoint => IsSingle && this[0] is CalpointEx;
        public bool IsTrackpointOrRouteWp => (Datatype == EnumsConsts.eDatatypes.Trackpoint) || (Datatype == EnumsConsts.eDatatypes.RouteWP);
        public bool IsWaypoints => TrueForAll(m => m.Datatype == EnumsConsts.eDatatypes.Waypoint);
        public bool IsIMarkPoints => TrueForAll(m => m.Mark is IMarkPoint);
        /// <summary>
        /// This and IsBasicDatabaseMarkExisting are both false when new and existing marks are
        /// mixed, or when the selection is not a basic database type.
        /// </summary>
        public bool IsBasicDatabaseMarkNew => IsBasicDatabaseMark ? TrueForAll(m => DbHelper.IsNewMark(m.Mark)) : false;
        public bool IsBasicDatabaseMarkExisting => IsBasicDatabaseMark ? TrueForAll(m => !DbHelper.IsNewMark(m.Mark)) : false;
        public bool IsBasicDatabaseMark => (!IsEmpty) && ((Datatype == EnumsConsts.eDatatypes.Track) || (Datatype == EnumsConsts.eDatatypes.Route) ||
                                          (Datatype == EnumsConsts.eDatatypes.Waypoint) || (Datatype == EnumsConsts.eDatatypes.Poi) ||
                                           (Datatype == EnumsConsts.eDatatypes.Map) || (Datatype == EnumsConsts.eDatatypes.Project));
        public bool IsNewMark => this.Any(m => DbHelper.IsNewMark(m.Mark));
        public bool HasLinks => (!IsEmpty) &&((Datatype == EnumsConsts.eDatatypes.Track) || (Datatype == EnumsConsts.eDatatypes.Route) ||
                                          (Datatype == EnumsConsts.eDatatypes.Drawing) || (Datatype == EnumsConsts.eDatatypes.Waypoint) ||
                                           (Datatype == EnumsConsts.eDatatypes.Map) || (Datatype == EnumsConsts.eDatatypes.Project));
        /// <summary>
        /// Looks at the datatype stored on the single selected category, not at the selection's own
        /// Datatype, which is Categorie here.
        /// </summary>
        public bool IsBasicDatabaseMarkCategories
        {
            get
            {
                if (!IsSingleCategorie) return false;
                var datatype = (MarkFirstItem as Categorie).Datatype;
                return (datatype == EnumsConsts.eDatatypes.Track) || (datatype == EnumsConsts.eDatatypes.Route) ||
                                              (datatype == EnumsConsts.eDatatypes.Waypoint) || (datatype == EnumsConsts.eDatatypes.Poi) ||
                                               (datatype == EnumsConsts.eDatatypes.Map) || (datatype == EnumsConsts.eDatatypes.Project);

            }
        }

        /// <summary>
        /// True when any mark has flag bit 8192 set.
        /// </summary>
        public bool IsExifSync => this.Any(m => m.Mark.Flags.IsFlagSet(8192));
        public bool CanExportSend => (Datatype == EnumsConsts.eDatatypes.Track || Datatype == EnumsConsts.eDatatypes.Route || Datatype == EnumsConsts.eDatatypes.Waypoint || Datatype == EnumsConsts.eDatatypes.Poi);
        public bool CanNavigate => IsSingle && (Datatype == EnumsConsts.eDatatypes.Track || Datatype == EnumsConsts.eDatatypes.Route || Datatype == EnumsConsts.eDatatypes.Waypoint || Datatype == EnumsConsts.eDatatypes.Poi);
        public bool CanDelete => !IsReadOnly;
        public bool IsInternalLayer => Find(m => DbHelper.IsInternalLayer(m.Mark)) != null;
        public bool IsGpsDeviceList => IsSingle && this[0] is GpsDeviceListEx;
        public bool IsGpsDevice => Datatype == EnumsConsts.eDatatypes.GpsDevice;
        public bool IsSingleFolder => IsSingle && this[0] is FolderEx;
        public bool IsSingleDatabase => IsSingle && (Datatype == EnumsConsts.eDatatypes.Database);
        public bool IsFolders => this.IsEmpty ? false : this.TrueForAll(m => m.Datatype == EnumsConsts.eDatatypes.Folder);
        public bool IsDbs => !IsEmpty && TrueForAll(m => (m.Datatype == EnumsConsts.eDatatypes.Database));
        public bool IsConnection => IsSingle && this[0].Connection() != null;
        public bool IsFileOnCloudOrFtp => this.IsEmpty ? false : TrueForAll(m => m.ExternalDataProvider() != null);
        public bool IsCloudOrFtp => IsConnection && this[0].Connection().IsCloudOrFtp;

        public bool IsToursNeedFullDownload => Find(m => m.IsTourNeedFullDownload()) != null; 
        public bool HasUndoPoint { get; set; }

        #region conversions
        /// <summary>
        /// The same instance comes back when there are no project items. Otherwise a new selection
        /// swaps each project item for its original and keeps the other items in place.
        /// </summary>
        public Selection ToOriginalIfProject()
        {
            if (this.FirstOrDefault(m => m is ProjectItemEx) == null) return this;
            Selection originals = new Selection();
            foreach (var m in this)
            {
                if (m is ProjectItemEx) originals.Add((m as ProjectItemEx).GetOriginalItem());
                else originals.Add(m);
            }
            return originals;
        }
        #endregion conversions


        #region predicates
        /// <summary>
        /// Compares every pair with IsSame, so the cost grows with the product of the two counts.
        /// </summary>
        public bool Intersects(Selection otherselection)
        {
            foreach (var m1 in this)
                foreach (var m2 in otherselection)
                    if(m2.IsSame(m1)) return true;
            return false;
        }
        /// <summary>
        /// The first item must be a route. Every item of sel must be a RouteWaypoint that this
        /// route contains, and an empty sel gives true.
        /// </summary>
        public bool RouteContainsPoints(Selection sel)
        {
            var route = MarkExFirstItem as RouteEx;
            if (route == null) return false;
            foreach (var m in sel)
                if (!(m.Mark is RouteWaypoint) || !route.ContainsRwp(m.Mark as RouteWaypoint)) return false;
            return true;
        }
        public string[] Filenames
        {
            get
            {
                var filenames = new List<string>();
                foreach (var m in this)
                    if (m is FileEx) filenames.Add(m.Mark.Name);
                return filenames.ToArray();
            }
        }
        /// <summary>
        /// True only if every item of sel is a point whose Parent is the same as this selection's
        /// first item, which must be a route. An empty sel gives true.
        /// </summary>
        public bool IsParentOf(Selection sel)
        {
            if(!(MarkExFirstItem is RouteEx)) return false;
            foreach (var m in sel)
            {
                if (!(m is IMarkPointEx)) return false;
                if (!((m as IMarkPointEx).Parent).IsSame(MarkExFirstItem)) return false;
            }
            return true;            
        }
        /// <summary>
        /// Every item in both selections must share one viewmodel. If either selection is empty,
        /// the result is true.
        /// </summary>
        public bool IsSameViewmodel(Selection otherselection)
        {
            foreach (var m1 in this)
                foreach (var m2 in otherselection)
                    if (!m1.Viewmodel.IsSame(m2.Viewmodel)) return false;
            return true;
        }
        public EnumsConsts.eDatatypes CategorieDatatype => Datatype == EnumsConsts.eDatatypes.Categorie ? (this[0].Mark as Categorie).Datatype : EnumsConsts.eDatatypes.None;
        /// <summary>
        /// Poi is checked as Waypoint, so CategorieMatch(Poi) is true for a single waypoint
        /// category and false for a Poi category.
        /// </summary>
        public bool CategorieMatch(EnumsConsts.eDatatypes datatype) => datatype == EnumsConsts.eDatatypes.Poi ? CategorieMatch(EnumsConsts.eDatatypes.Waypoint) : CategorieDatatype == datatype;
        #endregion predicates

        /// <summary>
        /// Starts from an empty LocationArea and grows it with each item's box.
        /// </summary>
        public Geo.LocationArea BoundingBox
        {
            get
            {
                var bb = new Geo.LocationArea();
                foreach (var m in this)
                    bb.Join(m.BoundingBox);
                return bb;
            }
        }

        /// <summary>
        /// Returns the start point of the first item that has one, or null.
        /// </summary>
        public Geo.Coordinate Startpoint
        {
            get
            {
                foreach (var m in this)
                {
                    var sp = m.Startpoint;
                    if (sp != null) return sp;
                }
                return null;
            }
        }

        #endregion properties

        #region crud
        public bool IsDeleted { get; private set; }
        /// <summary>
        /// Items with no viewmodel are skipped. Each remaining item is deleted once, during the
        /// pass over its own viewmodel. The result is true if at least one item was deleted.
        /// </summary>
        public bool Delete(DeleteMode deletemode, LanraVia.Files.IFileOperations fileoperations = null)
        {
            try
            {
                IsDeleted = false;
                var affected = 0;
                var viewmodels = this.Where(m1 => (m1.Viewmodel != null)).Select(m2 => m2.Viewmodel).Distinct().ToList();
                foreach (var viewmodel in viewmodels)
                {
                    foreach (var m in this)
                    {
                        affected++;
                        if (viewmodel.Equals(m.Viewmodel))
                        {
                            var affected_points = 1;
                            if (deletemode == DeleteMode.SoftparentChildren)
                            {
                                if (m is RouteEx) affected_points += (m as RouteEx).PointsCount;
                                else if (m is TrackEx) affected_points += (m as TrackEx).PointsCount;
                            }
                            m.Viewmodel.DeleteItemKeepId(m.Mark, deletemode);
                            // Removing a route waypoint marks its route for recalculation.
                            if (m is RouteWaypointEx) (m as IMarkPointEx).Parent.NeedRecalc = true;
                            IsDeleted = true;
                            m.Mark.Deleted = true;
                        }
                    }
                }
                return IsDeleted;
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// Only items that have a viewmodel are restored, and route waypoints again mark their
        /// route for recalculation.
        /// </summary>
        public void Restore()
        {
            {
                foreach (var m in this)
                    if (m.Viewmodel != null)
                    {
                        m.Viewmodel.RestoreItem(m.Mark);
                        if (m is RouteWaypointEx) (m as IMarkPointEx).Parent.NeedRecalc = true;
                    }
            }
        }

        public void Reload()
        {
            // reloads selection from database
            foreach (var m in this)
            {
                // Marks with Id 0 are not read from the database and keep their current object.
                if (m.Mark.Id != 0) m.Mark = m.Viewmodel.GetMark(m.Mark.Id, m.Datatype);
                // Clears the point lists held for the previous mark object.
                if (m is TrackEx) (m as TrackEx).Track = null;
                else if (m is RouteEx) (m as RouteEx).RWPs = null;
            }
        }

        /// <summary>
        /// The settings map is keyed by (int)Datatype. If that key gives a uid that resolves to a
        /// mark, the mark becomes the destination category. Otherwise, including for a mixed
        /// selection keyed as None, the active database is assigned.
        /// </summary>
        public void AssignDefaultViewmodelAndCat(Dictionary<int, string> settingsdefaulttablesuid, IDbOperations dboperations)
        {
            if (settingsdefaulttablesuid.TryGetValue((int)Datatype, out string uid))
            {
                string reason;
                var mark = dboperations.CreateFromUid(UID.Create(uid, dboperations), out reason);
                if (mark != null)
                {
                    AssignViewmodelAndCat(new Selection(mark));
                    return;
                }
            }
            dboperations.AssignActiveDbIfNew(this);
        }


        /// <summary>
        /// The destination must not be empty. Every item takes the destination's first viewmodel,
        /// and its first mark's Id becomes the item's IdCat.
        /// </summary>
        public void AssignViewmodelAndCat(Selection destcategorieselection)
        {
            foreach (var m in this)
            {
                m.Viewmodel = destcategorieselection.DestViewmodel;
                m.Mark.IdCat = destcategorieselection.MarkFirstItem.Id;
            };
        }
        #endregion crud

        #region save
        public bool Dirty { get => _dirty; set => _dirty = value; }
        public void Save(bool full_save)
        {
            try
            {
                if (IsDbs || IsFolders || IsConnection) foreach (var m in this) m.Save(full_save); // do NOT TRANS!
                else
                {
                    // Items are grouped by viewmodel so that each group is saved inside one
                    // transaction on that viewmodel's connection.
                    var conns = this.Select(m => m.Viewmodel).Distinct().ToList();
                    foreach (var conn in conns) conn.GetConenction().RunInTransaction(() =>
                    {
                        foreach (var m in this.Where(x => conn.Equals(x.Viewmodel)))
                        {
                            // A tour that needs a full download throws inside the transaction, so
                            // the save stops there and Dirty keeps its old value.
                            if (m.IsTourNeedFullDownload()) throw new Exception($"Can't save {m.Mark.Name}, because IsTourNeedFullDownload.");
                            m.Save(full_save);
                        }
                    });

                }
                // Reached only when every item saved without an exception.
                Dirty = false;
            }
            catch (Exception) { throw; }
        }
        #endregion save

    }
}
