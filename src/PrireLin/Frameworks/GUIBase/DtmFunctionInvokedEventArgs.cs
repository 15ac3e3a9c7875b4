using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>A GUI asked its host to run a function of its DTM: the function's name and arguments.</summary>
    public class DtmFunctionInvokedEventArgs : EventArgs
    {
        private readonly string _functionName;
        private readonly string[] _arguments;

        public DtmFunctionInvokedEventArgs(string functionName, string[] arguments)
        {
            _functionName = functionName;
            _arguments = arguments;
        }

        public string FunctionName
        {
            get { return _functionName; }
        }

        public string[] Arguments
        {
            get { return _arguments; }
        }
    }
}
