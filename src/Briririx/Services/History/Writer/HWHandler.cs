using System.Collections;
using System.Data;
using Briririx.Services.CommonLibrary;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Services.History.Writer
{
    /// <summary>
    /// used for building the Toplevel rows of the sqlTable
    /// 
    /// </summary>
    public abstract class HWHandler
    {
        /// <summary>
        /// Returning true sets HWContext.IsStopRequestPending. The row passed in is null when the
        /// snapshot was all zero.
        /// </summary>
        public delegate bool StopHandlerDelegate(HWContext ctx, DataRow row);

        /// <summary>
        /// Holds one row per snapshot. getNewRow links each row to the parent row it is given.
        /// </summary>
        protected DataTable m_baseTable;      //are the toplevel DataElements
        /// <summary>
        /// Holds the sub-element rows that HWComplexDataElement.parse writes for each base row.
        /// </summary>
        protected DataTable m_elementTable;		//are subelements to the toplevel DataElements
        protected HistoryRevisionHandler m_revElementHandler;
        protected ushort m_dataLength;

        /// <summary>
        /// Instantiate a unique array containing all HistoryDataElements for a given DataType handler instance and
        /// the requested history revision.
        /// </summary>
        /// <param name="revision">Defines the history revision to be instantiated.</param>
        protected abstract HistoryDataElement[] GetHistoryRevisionElementsInternal(byte revision);

        protected HWHandler(DataTable _baseTable, DataTable _elementTable, HistoryRevisionHandler revElementHandler)
        {
            m_baseTable = _baseTable;
            m_elementTable = _elementTable;
            m_revElementHandler = revElementHandler;
        }

        /// <summary>
        /// Method for adding History snapshots with byte data to the HistoryDB
        /// </summary>
        /// <param name="ctx">Current HW context</param>
        /// <param name="bytes">byte data sequence</param>
        /// <param name="stopHandler">If not null, stopping check will be performed</param>
        /// <returns>A reference to the newly created data row, or null if the data was empty (all zero)</returns>
        protected virtual DataRow AddInternal(HWSystemContext ctx, Queue bytes, StopHandlerDelegate stopHandler)
        {
            DataRow row = null;

            // Check if the data is empty (all bytes are zero)
            bool empty = true;
            // An empty queue also counts as empty, so it returns null rather than failing the
            // length check.
            foreach(byte b in bytes)
            {
                if (b != 0)
                {
                    empty = false;
                    break;
                }
            }

            if (!empty)
            {
                // Data is not empty, so parse it
                HWComplexDataElement[] elements = GetHistoryRevisionElements(ctx.HistoryRevision);

                // If the subclass does not know the requested revision, the elements of the
                // default revision are used instead.
                if (elements == null)
                {
                    elements = GetDefaultHistoryRevisionElements();
                }

                int exp = getExpDataLength(elements);

                // A longer queue is accepted. Any bytes left after the listed elements are not
                // parsed, but they are still part of RawData.
                DbC.Assert(this, bytes.Count >= exp,
                    $"Invalid data length! (Expected length: {exp} Received length: {bytes.Count}");

                row = getNewRow(ctx.ParentRow);
                // RawData is written before the elements are parsed. The parse calls receive the
                // same queue.
                row["RawData"] = HexEncoder.ToString(bytes);

                // Elements are parsed in array order, so the order of the revision definition must
                // match the byte layout.
                foreach (HWComplexDataElement item in elements)
                {
                    item.parse(m_elementTable, row, bytes);
                }
            }

            if (stopHandler != null)
                ctx.IsStopRequestPending = stopHandler(ctx, row);

            return row;
        }
        
        /// <summary>
        /// The row is linked to its parent before it is added, so the relation holds as soon as the
        /// row is in the table.
        /// </summary>
        protected DataRow getNewRow(DataRow parentRow)
        {
            DataRow row = m_baseTable.NewRow();
            row.SetParentRow(parentRow);
            m_baseTable.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Adds up the fixed element lengths. For example, one U8 and one String16 give 1 + 16 = 17
        /// bytes.
        /// </summary>
        public int getExpDataLength(HWComplexDataElement[] elements)
        {
            int res=0;
            foreach(HWComplexDataElement el in elements)
            {
                res += el.getLength();
            }
            return res;
        }

        /// <summary>
        /// Convert the history data element info into HWComplexDataElements for processing
        /// </summary>
        protected HWComplexDataElement[] GetHistoryRevisionElements(byte revision)
        {
            HistoryDataElement[] history = GetHistoryRevisionElementsInternal(revision);

            if (history != null)
            {
                HWComplexDataElement[] result = new HWComplexDataElement[history.Length];
                for (int i = 0; i < history.Length; i++)
                {
                    result[i] = new HWComplexDataElement(history[i]);
                }

                return result;
            }
            else
            {
                return null;
            }
        }

        protected HWComplexDataElement[] GetDefaultHistoryRevisionElements()
        {
            return GetHistoryRevisionElements(m_revElementHandler.DEFAULT_HISTORY_REVISION);
        }

        /// <summary>
        /// Returns -1 for an unknown revision. Unlike AddInternal, it does not fall back to the
        /// default revision.
        /// </summary>
        public int GetDataSize(byte revision)
        {
            HWComplexDataElement[] elements = GetHistoryRevisionElements(revision);
            if (elements != null)
            {
                return getExpDataLength(elements);
            }
            else
            {
                return -1;
            }
        }
    }
}
