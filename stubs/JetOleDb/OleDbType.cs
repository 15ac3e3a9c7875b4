// Stand-in for the Jet OLE DB provider (System.Data.OleDb): the column types the snapshot database's
// parameters name (text and binary); SQLite keeps a value as what it is.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        BSTR = 8,
        VarBinary = 204
    }
}
