namespace Briririx.Services.History.Writer
{
    using System;
    using System.Data;
    using Briririx.Services.History.Reader;

    /// <summary>
    /// Simple Element containing meta data only. History exporter only.
    /// </summary>
    public class HWSimpleDataElement
    {
        /// <summary>
        /// Element tag.
        /// </summary>
        protected string m_tag;

        /// <summary>
        /// Raw data.
        /// </summary>
        protected Object m_data;

        /// <summary>
        /// Another ctor.
        /// </summary>
        /// <param name="_tag"></param>
        public HWSimpleDataElement(string _tag) :
            this(_tag, null) { }

        /// <summary>
        /// Constructs a simple data element.
        /// </summary>
        /// <param name="_tag">Tag name.</param>
        /// <param name="_data">Contained element data.</param>
        public HWSimpleDataElement(string _tag, Object _data)
        {
            m_data = _data;
            m_tag = _tag;
        }

        /// <summary>
        /// Adds this instances data anf tag to the given table and row..
        /// </summary>
        /// <param name="table">Table to add this child to.</param>
        /// <param name="row">Row to use as a parent.</param>
        public virtual void add(DataTable table, DataRow row)
        {
            // The row is tied to its parent row so that the data set nests it under that parent in
            // XML.
            DataRow infoRow = table.NewRow();
            infoRow.SetParentRow(row);
            infoRow["Tag"] = m_tag;
            // Data must be non-null here; the tag-only constructor leaves it null until the
            // three-argument add sets it.
            infoRow["Data"] = m_data.ToString();

            table.Rows.Add(infoRow);
        }

        /// <summary>
        /// Adds this instnces data and set's its new data to...
        /// </summary>
        /// <param name="table"></param>
        /// <param name="row"></param>
        /// <param name="_data"></param>
        public virtual void add(DataTable table, DataRow row, Object _data)
        {
            // Overwrites the stored data, so one element can be reused for several rows.
            m_data = _data;
            add(table, row);
        }
    }
}
