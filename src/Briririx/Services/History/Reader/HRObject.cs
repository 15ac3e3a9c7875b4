using System;
using System.Collections;
using System.Data;

namespace Briririx.Services.History.Reader
{
    /// <summary>
    /// Used by many other classes to build the tree structure from the HistoryDB
    /// WorkFlow:
    ///		HROjkects are instantiated with specific DataRows
    ///		Every HRObject can hold child HRObjects of another type which are to retreive by calling getElement() with
    ///		the good names
    ///		
    /// </summary>
    public abstract class HRObject
    {
        protected DataRow _dataRow;

        /// <summary>
        /// The data rows of the elements held by this object
        /// </summary>
        protected abstract DataRow[] DataElementsRows { get; }

        protected abstract HRDataElement BuildDataElement(DataRow dataElementRow);

        protected HRObject(DataRow dataRow)
        {
            _dataRow = dataRow;
        }

        /// <summary>
        /// Returns the first row whose Tag equals the argument. The comparison is exact and
        /// case-sensitive. A row with a null Tag throws a NullReferenceException.
        /// </summary>
        protected DataRow GetElementRow(string _tag)
        {
            foreach (var row in DataElementsRows)
            {
                var tag = row["Tag"] as string;
                if (tag.Equals(_tag)) return row;
            }

            return null;
        }

        /// <summary>
        /// Returns null when no row carries the tag.
        /// </summary>
        public virtual HRDataElement GetElement(string _tag)
        {
            var row = GetElementRow(_tag);

            if (row != null)
                return BuildDataElement(row);

            return null;
        }

        /// <summary>
        /// Builds a new list on every read, in the order of DataElementsRows.
        /// </summary>
        public virtual ArrayList ElementList
        {
            get
            {
                var list = new ArrayList();
                foreach (var row in DataElementsRows)
                {
                    list.Add(BuildDataElement(row));
                }

                return list;
            }
        }
    }
}
