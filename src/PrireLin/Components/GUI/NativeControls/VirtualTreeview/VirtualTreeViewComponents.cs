namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>What of a virtual tree Serialize writes.</summary>
    public enum VirtualTreeViewComponents
    {
        /// <summary>The node templates and the nodes with their properties.</summary>
        TreeDefinition
    }
}
