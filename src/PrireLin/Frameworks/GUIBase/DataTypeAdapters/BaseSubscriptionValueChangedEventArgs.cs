using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>A subscribed property of a data object (e.g. its label or help) has a new value: the subscription's id and the value.</summary>
    public class BaseSubscriptionValueChangedEventArgs : EventArgs
    {
        public BaseSubscriptionValueChangedEventArgs(int id, CoDIAValue value)
        {
            Id = id;
            Value = value;
        }

        public int Id { get; private set; }

        public CoDIAValue Value { get; private set; }
    }
}
