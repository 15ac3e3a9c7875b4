namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>Lets the owner of a grid element's visibility controller judge a value it received.</summary>
    public delegate void CompareSubscriptionValueEventHandler(object sender, CompareSubscriptionValueEventArgs e);
}
