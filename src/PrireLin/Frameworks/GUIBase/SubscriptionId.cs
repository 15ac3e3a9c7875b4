namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The subscription ids the offline GUIs write and hear under: the value of a parameter
    /// (as the parameter controls subscribe it) and a command's label and help.
    /// </summary>
    public static class SubscriptionId
    {
        public const int Parameter = BaseControls.ParameterControlBase.ValueSubscriptionId;
        public const BaseSubscriptionID Dynamic1 = BaseSubscriptionID.Dynamic1;
        public const BaseSubscriptionID Dynamic3 = BaseSubscriptionID.Dynamic3;
    }
}
