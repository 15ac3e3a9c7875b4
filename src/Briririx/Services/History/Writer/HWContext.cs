using System;
using System.Collections;
using System.Data;

namespace Briririx.Services.History.Writer
{
    /// <summary>
    /// ICF History content handler context base class. Passed from 
    /// parent to child while parsing
    /// </summary>
    public class HWContext
    {
        protected ushort _historyIndex = 0;
        protected DataRow _dataRow = null;
        protected bool _stopReqPending = false;

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="ctx">context to copy</param>
        public HWContext(HWContext ctx)
        {
            // The data row is shared, not copied: the new context refers to the same DataRow as
            // ctx. A null ctx throws NullReferenceException.
            _historyIndex = ctx._historyIndex;
            _dataRow = ctx._dataRow;
            _stopReqPending = ctx._stopReqPending;
        }

        public HWContext(ushort historyIndex, DataRow dataRow, bool stopReqPending)
        {
            _historyIndex = historyIndex;
            _dataRow = dataRow;
            _stopReqPending = stopReqPending;
        }

        /// <summary>
        /// get the datarow of the context
        /// </summary>
        public DataRow Row
        {
            get { return _dataRow; }
        }

        /// <summary>
        /// get the index from the historylist
        /// </summary>
        public ushort HistoryIndex
        {
            get { return _historyIndex; }
        }

        /// <summary>
        /// check if stop reqeust is pending
        /// </summary>
        public bool IsStopRequestPending
        {
            get { return _stopReqPending; }
            // One-way flag. Setting true latches it and setting false is ignored, so a pending
            // stop stays pending for this context. Copies made afterwards inherit it; copies made
            // earlier do not.
            set { if (value == true) _stopReqPending = true; }
        }

        /// <summary>
        /// get the datarow parent row
        /// </summary>
        public virtual DataRow ParentRow
        {
            // A base context uses its own row as the parent. HWSegmentContext returns the segment
            // row instead.
            get { return _dataRow; }
        }
    }

    /// <summary>
    /// ICF History content handler system context 
    /// </summary>
    public class HWSystemContext : HWContext
    {
        protected byte _historyRevision = 0;

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="ctx">context to copy</param>
        public HWSystemContext(HWSystemContext ctx) : base(ctx)
        {
            _historyRevision = ctx._historyRevision;
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="ctx">context to copy</param>
        /// <param name="historyRevision">historyRevision of the systme</param>
        public HWSystemContext(HWContext ctx, byte historyRevision)  : base(ctx)
        {
            // Promotes a plain context to a system context by adding the revision.
            _historyRevision = historyRevision;
        }

        public HWSystemContext(ushort historyIndex, DataRow dataRow, bool stopReqPending, byte historyRevision) : 
            base(historyIndex, dataRow, stopReqPending)
        {
            _historyRevision = historyRevision;
        }

        /// <summary>
        /// The history revision
        /// </summary>
        public byte HistoryRevision
        {
            get { return _historyRevision; }
        }
    }


    /// <summary>
    /// ICF History content handler segment context 
    /// </summary>
    public class HWSegmentContext : HWSystemContext
    {
        protected ushort _segmentIndex = 0;
        protected DataRow _segmentRow = null;


        /// <summary>
        /// History index, row, stop flag and revision are taken over from the system context.
        /// </summary>
        public HWSegmentContext(HWSystemContext systemCtx, ushort segmentIndex, DataRow segmentRow) : base(systemCtx)
        {
            _segmentIndex = segmentIndex;
            _segmentRow = segmentRow;
        }

        public HWSegmentContext(ushort historyIndex, DataRow dataRow, bool stopReqPending, byte historyRevision,
            ushort segmentIndex, DataRow segmentRow) :
            base(historyIndex, dataRow, stopReqPending, historyRevision)
        {
            _segmentIndex = segmentIndex;
            _segmentRow = segmentRow;
        }

        /// <summary>
        /// The segment index
        /// </summary>
        public int SegmentIndex
        {
            // Stored as ushort and widened to int here.
            get { return _segmentIndex; }
        }

        /// <summary>
        /// The data row of the corresponding segment
        /// </summary>
        public DataRow SegmentRow
        {
            get { return _segmentRow; }
        }

        public override DataRow ParentRow
        {
            get
            {
                // Rows created under a segment context hang below the segment row, not below the
                // context's own row.
                return _segmentRow;
            }
        }
    }

    /// <summary>
    /// ICF History complex data element 
    /// </summary>
    public class HWComplexDataElement
    {
        protected HistoryDataElement _dataElement;

        public HWComplexDataElement(HistoryDataElement dataElement)
        {
            _dataElement = dataElement;
        }

        /// <summary>
        /// Returns the content of the dataElement as string 
        /// prepared for the history browser.
        /// If content is a number then it is scaled with _sFactor
        /// </summary>
        /// <param name="data">data to be convert to string</param>
        /// <returns>content as string</returns>
        protected virtual string getElementData(Briririx.Services.History.DataTypes.HT_Common data)
        {
            // LCID 1033 is en-US, so numbers always use a dot as decimal separator. E.g. a raw
            // 1500 with sFactor 0.001 gives "1.5".
            if (data.isNumber())
                return (Convert.ToDouble(data.getValue()) * _dataElement.sFactor).ToString(new System.Globalization.CultureInfo(1033, true));
            else
                return data.getValue().ToString();        
        }

        /// <summary>
        /// Returns the length of the dataElement which has to be 
        /// read from memory
        /// </summary>
        /// <returns>length of the data element</returns>
        public virtual ushort getLength()
        {
            return _dataElement.getLength();
        }

        /// <summary>
        /// Attaches the dataElement to the passed table.
        /// First a new row is created with the passed parent row. 
        /// Then the values are filled in and the new row is 
        /// attached to the given table.
        /// </summary>
        /// <param name="table">table to attach the new row to</param>
        /// <param name="row">parent row of new row</param>
        /// <param name="actVal">actual value</param>
        /// <param name="minVal">minimum value</param>
        /// <param name="maxVal">maximum value</param>
        public virtual void attach(DataTable table, DataRow row, string actVal, string minVal, string maxVal)
        {
            // The table needs Tag, Unit, Min, Max and Act columns. SetParentRow needs a relation
            // from the parent row's table to this table.
            DataRow r = table.NewRow();
            r.SetParentRow(row);
            r["Tag"] = _dataElement.tag;
            r["Unit"] = _dataElement.unit;
            r["Min"] = minVal;
            r["Max"] = maxVal;
            r["Act"] = actVal;
            table.Rows.Add(r);
        }

        /// <summary>
        /// parses the dataElement and attaches it to the table.
        /// Content of the data element is read of actual position in the passed queue.
        /// </summary>
        /// <param name="table">where to attach the newly created table</param>
        /// <param name="row">parent row of the new row</param>
        /// <param name="bytes">queue to read data from</param>
        public virtual void parse(DataTable table, DataRow row, Queue bytes)
        {
            // Values whose flag is not in the mask stay empty strings in the row.
            string actVal = string.Empty;
            string minVal = string.Empty;
            string maxVal = string.Empty;

            // The read order MIN, MAX, ACT must match the byte layout of the record; changing it
            // swaps the values.
            if ((_dataElement.mask & HistoryDataElement.Mask.MIN) != 0 )
            {
                // The shared prototype is overwritten on each read, so its text is taken right
                // after each setValue.
                _dataElement.protoType.setValue(bytes);
                minVal = getElementData(_dataElement.protoType);
            }

            if ((_dataElement.mask & HistoryDataElement.Mask.MAX) != 0)
            {
                _dataElement.protoType.setValue(bytes);
                maxVal = getElementData(_dataElement.protoType);
            }

            if ((_dataElement.mask & HistoryDataElement.Mask.ACT) != 0)
            {
                _dataElement.protoType.setValue(bytes);
                actVal = getElementData(_dataElement.protoType);
            }
            attach(table, row, actVal, minVal, maxVal);
        }    
    }
}
