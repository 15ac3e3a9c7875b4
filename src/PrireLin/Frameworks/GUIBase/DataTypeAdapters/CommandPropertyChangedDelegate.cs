using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>Tells the owner of a command control that the command's label or help (id) has a new value.</summary>
    public delegate void CommandPropertyChangedDelegate(object commandControl, BaseSubscriptionID id, LocalizedStringValue value);
}
