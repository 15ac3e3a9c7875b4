namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>The check box of a node of a <see cref="TreeViewCB"/>.</summary>
    public enum TreeViewCheckBoxState
    {
        /// <summary>The node has no check box.</summary>
        None,
        Unchecked,
        Checked
    }
}
