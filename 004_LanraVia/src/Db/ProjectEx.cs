/*
 * Wraps a project record together with its list of items, each of which points to another mark by
 * a relative UID string and carries a map window index and a role flag (main map, cursor or normal
 * mark). Items come from the constructor argument, from the view model, or from Add, which turns a
 * selection into items. GetMarks resolves the normal marks of one window back into live objects
 * through the database operations and collects failures in LoadError. Save writes the project
 * first and then rewrites all of its items under the id it gets back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class ProjectEx : IMarkEx, IComparable
	{
		/// <summary>
		/// Converts UIDs to and from relative path strings and rebuilds marks from them.
		/// </summary>
		private IDbOperations _dbOperations;

		public List<ProjectItem> ProjectItems { get; set; }

		/// <summary>
		/// GetMarks clears this text, but GetOriginalItem only appends to it, so calling
		/// GetOriginalItem directly adds to whatever text is already here.
		/// </summary>
		public string LoadError
		{
			get;
			private set;
		}

		public ProjectEx(Project project, ViewModel viewmodel, List<ProjectItem> items, IDbOperations dboperations)
		{
            this.Mark = project;
			this.Viewmodel = viewmodel;
			this.ProjectItems = items;
			this._dbOperations = dboperations;

			// Only a project with Id 0 gets a random ID; otherwise ID keeps its default of 0.
			if (this.Mark.Id == 0) this.ID = DbExtensions.NewRandomID;
		}

		public ProjectEx(Project project, ViewModel viewmodel, IDbOperations dboperations)
		{
			this.Mark = project;
			this._dbOperations = dboperations;
			this.ProjectItems = new List<ProjectItem>();

			// Without a view model, the item list stays empty and Viewmodel stays null, so Save
			// does nothing and IsReadOnly returns false.
			if (viewmodel != null)
			{
				this.Viewmodel = viewmodel;
				this.ProjectItems = this.Viewmodel.GetProjectItems(project, null, null).ToList<ProjectItem>();
			}
		}

		public void Add(Selection selection)
		{
			foreach (IMarkEx markitem in selection)
			{
				UID uid = UID.Create(markitem);
                // Only the relative UID is filled in; this method sets no window index, role or
                // position.
                var item = new ProjectItem() { RelativeUid = uid.ToStringRelativePath(_dbOperations) };
                ProjectItems.Add(item);
			}
		}

		public List<int> GetMapwindows()
		{
			// For example, items in windows 0, 0 and 1 give the two indexes 0 and 1.
			return ProjectItems.Select((ProjectItem p) => p.MapwindowIndex).Distinct<int>().ToList<int>();
		}

		public ProjectItem GetMainMap(int mapwindowidx)
		{
			return ProjectItems.FirstOrDefault<ProjectItem>((ProjectItem p) => p.IsMainmap && p.MapwindowIndex == mapwindowidx);
		}

		public ProjectItem GetCursor(int mapwindowidx)
		{
			return ProjectItems.FirstOrDefault<ProjectItem>((ProjectItem p) => p.IsCursor && p.MapwindowIndex == mapwindowidx);
		}

		public Selection GetMarks(int mapwindowidx)
		{
			this.LoadError = string.Empty;

			Selection selection = new Selection();

			// Main map and cursor items are excluded here. Items that cannot be resolved are
			// skipped, and their errors go into LoadError.
			foreach (ProjectItem p in this.ProjectItems.Where<ProjectItem>((ProjectItem p) => p.IsNormalMark && p.MapwindowIndex == mapwindowidx))
			{
				IMarkEx item = GetOriginalItem(p);
				
				if (item != null) selection.Add(item);
			}

			return selection;
		}

		public IMarkEx GetOriginalItem(ProjectItem projectitem)
		{
			UID uid = UID.Create(projectitem.RelativeUid, this._dbOperations);

			string error;
            var p = this._dbOperations.CreateFromUid(uid, out error);

			if (p != null)
			{
                // The item's stored visibility is applied to the rebuilt mark.
                p.Hidden = !projectitem.Visible;
				return p;
			}

			if (!string.IsNullOrEmpty(error))
			{
				// The header is written once, before the first error. Two failures give the
				// header, a blank line and then two lines of the form "- uid: error".
				if (string.IsNullOrEmpty(this.LoadError)) this.LoadError = string.Format(global::LanraVia.Localization.AppResources.ProjectLoadError, (object)this.Mark.Name) + "\n";
				this.LoadError = this.LoadError + "\n- " + projectitem.RelativeUid + ": " + error;
			}

			return null;
		}

		public IMark Mark { get; set; }

		public EnumsConsts.eDatatypes Datatype
		{
			get
			{
				return EnumsConsts.eDatatypes.Project;
			}
		}

		public ViewModel Viewmodel { get; set; }

		public bool IsReadOnly
		{
			get
			{
				if (this.Viewmodel == null)
				{
					return false;
				}
				return this.Viewmodel.IsReadOnly;
			}
		}

		public Segments Track { get; set; }

		public LocationArea BoundingBox { get; }

		public void Save(bool full_save)
		{
			// Nothing is written without a view model or while IdCat is 0.
			if (this.Viewmodel == null || this.Mark.IdCat == 0) return;

			// The returned id becomes the parent of every item saved below.
			int id = this.Viewmodel.SaveMark(this.Mark);

			if (this.Mark.Id != 0)
			{
				// Existing stored items are deleted first, so the loop below replaces them rather
				// than adding to them.
				this.Viewmodel.DeleteProjectItems(this.Mark.Id, DeleteMode.Delete);
			}

			int counter = 0;
			
			foreach (ProjectItem projectitem in ProjectItems)
			{
                // Positions are renumbered 1..n in list order, and Id 0 matches the value this
                // class treats as unsaved.
                projectitem.Pos = ++counter;
                projectitem.Id = 0;
				projectitem.IdParent = id;

				this.Viewmodel.SavePoint(projectitem);
			}
		}

		public static ProjectEx CreateNewProject(Selection source_selection, Selection dest_selection)
		{
			// Takes the first non-empty Source among the selected marks, or null.
			string src_layer_pkt_id = source_selection.Select((IMarkEx s) => s.Mark.Source).Distinct<string>().Where((string s) => !string.IsNullOrEmpty(s)).FirstOrDefault<string>();
			
			if (src_layer_pkt_id == null)
			{
				source_selection.ToString();
			}

			return null;
		}

		public VectorMap VectorMap { get; set; }

		public bool Hidden { get; set; }

		public string Name2 { get; set; }

		public bool NeedRecalc { get; set; }

		public long ID { get; set; }

		public LocationVector Vector { get; set; }

		public IMarkEx Clone
		{
			get
			{
				// Each item and the project mark are cloned, while the view model and database
				// operations are shared with the copy.
				List<ProjectItem> newitems = new List<ProjectItem>();

				foreach (ProjectItem pitem in this.ProjectItems)
				{
					newitems.Add(pitem.Clone as ProjectItem);
				}

				return new ProjectEx(this.Mark.Clone as Project, this.Viewmodel, newitems, this._dbOperations);
			}
		}

		public Coordinate Startpoint
		{
			get
			{
                throw new NotImplementedException();
            }
		}

		public MouseHit MouseHit
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public void SetVectorStart(Coordinate coo)
		{

		}

		public override string ToString()
		{
			return this.Mark.Name;
		}

		public int CompareTo(object obj)
		{
			// obj must be an IMarkEx; the comparison uses only mark names.
			return this.Mark.Name.CompareTo((obj as IMarkEx).Mark.Name);
		}
	}
}
