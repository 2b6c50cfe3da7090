/*
 * Wraps an IEnumerable as a forward-only cursor over view-model records with 1-based positions,
 * where 0 means before the first item. Moving backward restarts enumeration from Source and steps
 * forward again. Subclasses provide Save and id lookups for points or marks, and hand persistence,
 * deletion and fetching to ViewModel. Count, SetFieldValue and the delete methods rebuild the
 * enumerator through ReCreate, then restore or reset the position, so mCount and current_position
 * must stay in step with Iter. A constructor must set Source and call ReCreate before any
 * positioning call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace LanraVia.Db
{
    public abstract class Cursor : IDisposable
    {
        public ViewModel Viewmodel { get; set; }

        /// <summary>
        /// Source is enumerated again on each ReCreate, so it must yield the same sequence every
        /// time for positions to keep their meaning.
        /// </summary>
        public IEnumerable Source;
        internal IEnumerator Iter;
        /// <summary>
        /// Counts successful MoveNext calls since the last ReCreate.
        /// </summary>
        internal int current_position = 0;
        /// <summary>
        /// Cached item count, where 0 means not yet counted, so an empty source is counted again on
        /// every Count read.
        /// </summary>
        internal int mCount = 0;

        public abstract int Save(Object item);

        /// <summary>
        /// Takes the variable by ref and sets it to null, so a second Destroy on the same variable
        /// does nothing.
        /// </summary>
        public static void Destroy(ref Cursor cursor)
        {
            if (cursor != null)
            {
                cursor.Dispose();
                cursor = null;
            }
        }

		/// <summary>
		/// Gets the current position, 0 = before first item
		/// </summary>
		/// <value>The index of the current item.</value>
        public int CurrentPosition
        {
            get { return current_position; }
        }

        /// <summary>
        /// From position 5 to 3, ReCreate resets to 0 and three MoveNext calls reach 3. A target
        /// past the end stops at the last item and returns false, with current_position left at the
        /// item count.
        /// </summary>
        public bool SetPosition(int cursor_position)
        {
            if (Iter == null)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();

                return false;
            }

            if (cursor_position == CurrentPosition)
                return true;

            if (cursor_position < CurrentPosition)
                ReCreate();

            // MoveToNext til set postition
            while (CurrentPosition < cursor_position && Iter.MoveNext())
            {
                current_position++;
            }

            return (current_position == cursor_position);
        }

        public void ReCreate()
        {
            FinalizeIter();

            Iter = Source.GetEnumerator();
            current_position = 0;
        }

        public int DeleteItem(int id)
        {
            // The record type comes from the item under the cursor. Only a result of exactly 1
            // clears the cached count and rewinds to position 0.
            int ret = Viewmodel.DeleteItem(id, Iter.Current.GetType(), DeleteMode.MarkAsDeleted);
            if (ret == 1)
            {
                mCount = 0;
                ReCreate();
            }

            return ret;
        }

        public int DeleteItems(List<int> ids)
        {
            int ret = 0;
            if (ids != null && ids.Count > 0)
            {
                // Every id is deleted using the type of the current item, so all ids are taken to
                // be of that one type.
                Type type = Iter.Current.GetType();
                foreach (int id in ids)
                {
                    ret += Viewmodel.DeleteItem(id, type, DeleteMode.MarkAsDeleted);
                }

                // Any successful deletion clears the count and rewinds the cursor to position 0.
                if (ret > 0)
                {
                    mCount = 0;
                    ReCreate();
                }
            }
            return ret;
        }

		public int Count
		{
			get
			{
                // Counts by walking the whole source once, then rebuilds the enumerator and steps
                // back to the saved position.
                if (mCount == 0)
				{
					int pos = current_position;
					ReCreate();
                    while (Iter.MoveNext())
						mCount++;
                       
					ReCreate();
					SetPosition(pos);
				}
				return mCount;
			}
		}

		public object CurrentItem
		{
            // Returns null at position 0 instead of reading Iter.Current.
            get { if(current_position > 0) return Iter.Current; else return null; }
		}

		// http://stackoverflow.com/questions/1416139/how-to-set-property-value-from-string-value

		public bool SetFieldValue(string fieldname, object value, object item = null)
        {
			bool bRet = false;
			if (item == null)
				item = CurrentItem;

			if(item != null)
			{
				// Upper-cases the first letter to match a property name, e.g. "name" becomes
				// "Name". The fieldname must be non-empty.
				fieldname = ToProperCase(fieldname);
                PropertyInfo prop = item.GetType().GetRuntimeProperty(fieldname);
				if (prop != null)
				{
					prop.SetValue(item, value, null);
					// After the save, the enumerator is rebuilt from Source and moved back to the
					// old position.
					Save(item);
					int pos = current_position;
					ReCreate();
					SetPosition(pos);
					bRet = true;
				}
			}
			return bRet;
        }

		public object GetFieldValue(string fieldname, object item = null)
		{
            object ret = null;

            if (item == null)
                item = CurrentItem;

            if (item != null)
            {
                fieldname = ToProperCase(fieldname);
                PropertyInfo prop = item.GetType().GetRuntimeProperty(fieldname);
                if (prop != null)
                {
					// Returns null when there is no item or no matching property.
					ret = prop.GetValue(item);
                }
            }
            return ret;
		}

        private void FinalizeIter()
        {
            if (Iter != null)
            {
                while (Iter.MoveNext()); // Finalize iterator
                Iter = null;
            }
        }

        string ToProperCase(string name)
        {
            return name.Substring(0, 1).ToUpper() + name.Substring(1);
        }

        public void Dispose()
        {
            FinalizeIter();
            Source = null;
        }
    }

    public class CursorPoint : Cursor
    {
        public IMark Parent { get; set; }

        /// <summary>
        /// ReCreate leaves the new cursor at position 0.
        /// </summary>
        public CursorPoint(IEnumerable enumerable, ViewModel _viemodel, IMark _parent)
        {
            Viewmodel = _viemodel;
            Parent = _parent;
            Source = enumerable;
            ReCreate();
        }

        public override int Save(object item)
        {
            return Viewmodel.SavePoint((IMarkPoint)item);
        }

        /// <summary>
        /// Sets the index of the current position by id.
        /// </summary>
        /// <returns>The position, 0 = not found</returns>
        /// <param name="id">Id.</param>
        public int SetPositionId(int id)
		{
			if (Iter == null)
				return 0; // Just don't go to position 2 in an empty cursor

            
			// Quick check if allready asked for this record
			if (CurrentItem != null && ((IMarkPoint)CurrentItem).Id == id)
				return CurrentPosition;

			// We have to go back to start!
			ReCreate();
			// Scans linearly from the start. An id held by the third item returns 3. If the id is
			// not found, the position is set to 0 and the enumerator is left at the end.
			while (Iter.MoveNext())
			{
				current_position++;
				if (((IMarkPoint)Iter.Current).Id == id)
					return current_position; // found
			}
			current_position = 0; // not found
			return 0;
		}

        public IMarkPoint GetItem(int id)
        {
            // Quick check if allready asked for this record
            if (CurrentItem != null && ((IMarkPoint)CurrentItem).Id == id)
                return (IMarkPoint)CurrentItem;

            // The record type comes from the current item, or else from the first item of Source.
            // It is null when Source is empty.
            return Viewmodel.GetPoint(id, (CurrentItem ?? Source.Cast<object>().FirstOrDefault())?.GetType());
        }


        public int GetNewPosAtEnd()
        {
            return Viewmodel.GetNewPos(Parent);
        }

        /// <summary>
        /// Passes the parent mark to ViewModel, which does the insert.
        /// </summary>
        public void InsertAtPos(int pos, int count)
        {
            Viewmodel.InsertAtPos(Parent, pos, count);
        }
	}

    public class CursorMark : Cursor
    {
        public Categorie Categorie { get; set; }
        public CursorMark(IEnumerable enumerable, ViewModel _viemodel, Categorie _categorie)
        {
            Viewmodel = _viemodel;
            this.Categorie = _categorie;
            Source = enumerable;
            ReCreate();
        }

        /// <summary>
        /// Saves the current item..
        /// </summary>
        /// <returns>number of items changed.</returns>
        public override int Save(Object item)
        {
            return Viewmodel.SaveMark((IMark)item);
        }

        /// <summary>
        /// Sets the position to the item identified by id.
        /// </summary>
        /// <returns>The found item position.</returns>
        /// <param name="id">Item Id to find.</param>
        public int SetPositionId(int id)
        {
            if (Iter == null)
                return 0; // Just don't go to position 2 in an empty cursor

            // An id of 0 stands for a new item, so the position is left unchanged.
            if (id == 0)
                return 0; // new item

            // Quick check if allready asked for this record
            if (CurrentItem != null && ((IMark)CurrentItem).Id == id)
                return CurrentPosition;

            // We have to go back to start!
            ReCreate();
            while (Iter.MoveNext())
            {
                current_position++;
                if (((IMark)Iter.Current).Id == id)
                {
                    // found
                    return current_position;
                }
            }
            current_position = 0; // not found
            return 0; 
        }

        public IMark GetItem(int id)
        {
            // Quick check if allready asked for this record
            if (CurrentItem != null && ((IMark)CurrentItem).Id == id)
                return (IMark)CurrentItem;

            // Uses the category's Datatype for the lookup, not the type of an enumerated item.
            return Viewmodel.GetMark(id, Categorie.Datatype);
        }
    }

}
