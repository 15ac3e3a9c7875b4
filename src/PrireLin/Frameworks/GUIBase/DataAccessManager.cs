namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The subscription ids under which a GUI's data access hands on the properties of its command
    /// controls (CommandPropertyChangedDelegate): the command's text and its tooltip.
    /// </summary>
    public static class DataAccessManager
    {
        public const BaseSubscriptionID TextSubscriptionID = BaseSubscriptionID.Label;

        public const BaseSubscriptionID ToolTipSubscriptionID = BaseSubscriptionID.Tooltip;
    }
}
