// Stand-in for the Jet OLE DB provider (System.Data.OleDb): the parameters of a command in the order
// they were added.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> _parameters = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter parameter)
        {
            _parameters.Add(parameter);
            return parameter;
        }

        public int Count { get { return _parameters.Count; } }

        public OleDbParameter this[int index] { get { return _parameters[index]; } }
    }
}
