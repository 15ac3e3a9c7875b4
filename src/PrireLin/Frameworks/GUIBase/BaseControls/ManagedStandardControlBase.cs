namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// The base of the standard controls that show one data object (check box, combo box, text
    /// boxes, picture box, flags group) as the GUIs' designer code names it.
    /// </summary>
    public abstract class ManagedStandardControlBase : ParameterControlBase
    {
    }
}
