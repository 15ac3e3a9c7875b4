// Stand-in for the Jet OLE DB provider (System.Data.OleDb): a parameter of a command, bound by its
// position (see OleDbCommand).
namespace System.Data.OleDb
{
    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
            : this(parameterName, dbType)
        {
            Value = value;
        }

        public string ParameterName { get; set; }

        public OleDbType OleDbType { get; set; }

        public object Value { get; set; }
    }
}
