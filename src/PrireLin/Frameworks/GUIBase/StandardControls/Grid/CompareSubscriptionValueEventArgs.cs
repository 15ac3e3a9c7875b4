using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>
    /// A value a grid element's visibility controller received: IsValid says whether it counts as
    /// shown (as the controller judged it); the handler may change that.
    /// </summary>
    public class CompareSubscriptionValueEventArgs : EventArgs
    {
        public CompareSubscriptionValueEventArgs(DataPath dataPath, CoDIAValue value, bool isValid)
        {
            DataPath = dataPath;
            Value = value;
            IsValid = isValid;
        }

        /// <summary>The full path of the data object the value belongs to.</summary>
        public DataPath DataPath { get; private set; }

        public CoDIAValue Value { get; private set; }

        public bool IsValid { get; set; }
    }
}
