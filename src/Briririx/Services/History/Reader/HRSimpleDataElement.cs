using System.Data;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.Reader
{
    /// <summary>
    /// This class is for DataRows/TableRows which contain just a Data row
    /// </summary>
    public class HRSimpleDataElement : HRDataElement
    {
        private readonly string _data;

        /// <summary>
        /// A DBNull Data value becomes an empty string through ToString.
        /// </summary>
        public HRSimpleDataElement(DataRow dataRow)  : base(dataRow)
        {
            _data = dataRow["Data"].ToString();
        }

        /// <summary>
        /// A tag-only element has empty Data.
        /// </summary>
        public HRSimpleDataElement(string tag) : base(tag)
        {
            _data = string.Empty;
        }

        public string Data
        {
            get { return _data; }
        }
    }
}
