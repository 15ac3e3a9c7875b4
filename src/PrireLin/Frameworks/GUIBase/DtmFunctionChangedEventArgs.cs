using System;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>A function of the GUI's DTM changed (e.g. was enabled or disabled): its descriptor.</summary>
    public class DtmFunctionChangedEventArgs : EventArgs
    {
        private readonly FunctionDescriptor _function;

        public DtmFunctionChangedEventArgs(FunctionDescriptor function)
        {
            _function = function;
        }

        public FunctionDescriptor Function
        {
            get { return _function; }
        }
    }
}
