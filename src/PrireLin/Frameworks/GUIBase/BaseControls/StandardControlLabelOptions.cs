using System.ComponentModel;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>The label settings of a standard control (visibility and size), as the GUIs' designer code names them.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class StandardControlLabelOptions : PrireLin.Components.GUI.NativeControls.LabelOptions
    {
    }
}
