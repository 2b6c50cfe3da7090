/*
 * Wraps a single project item record as a mark. Save stores the item through the view model, and
 * GetOriginalItem resolves the item's relative UID into the mark it refers to through the database
 * operations. Without a view model, Save does nothing and IsReadOnly returns false.
 */
using System;

using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class ProjectItemEx : IMarkEx, IComparable
	{
		private IDbOperations _dbOperations;
		
		public ProjectItemEx(ProjectItem projectitem, ViewModel viewmodel, IDbOperations dboperations)
		{
            this.Mark = projectitem;
			this.Viewmodel = viewmodel;
			this._dbOperations = dboperations;
		}

		public EnumsConsts.eDatatypes Datatype
		{
			get
			{
				return EnumsConsts.eDatatypes.ProjectItem;
			}
		}

		public void Save(bool full_save)
		{
			if (this.Viewmodel == null)
			{
				return;
			}

			this.Viewmodel.SaveMark(this.Mark);
		}

		public IMarkEx GetOriginalItem()
		{
			// Mark must hold a ProjectItem for this lookup.
			ProjectItem projectItem = this.Mark as ProjectItem;
			UID uid = UID.Create(projectItem.RelativeUid, this._dbOperations);
			string errortext;
			// The error text is ignored here, and unlike ProjectEx.GetOriginalItem, no visibility
			// is copied onto the result.
			IMarkEx retval = this._dbOperations.CreateFromUid(uid, out errortext);

			if (retval != null)
			{
				// Stamps the resolved mark with the UID string it was found by, so its Source
				// shows where it came from.
				retval.Mark.Source = projectItem.RelativeUid;
				return retval;
			}

			return null;
		}

		public IMark Mark { get; set; }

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
				throw new NotImplementedException();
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
			// Orders by mark name; obj must be an IMarkEx.
			return this.Mark.Name.CompareTo((obj as IMarkEx).Mark.Name);
		}
	}
}
