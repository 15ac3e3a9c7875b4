using System.ComponentModel;

namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>The look of an expando: the padding around its items and its outer margin.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ExpandoSettings
    {
        public ExpandoSettings()
        {
            SpecialPadding = new Padding(12, 10, 12, 10);
            Margin = new Margin(0, 0, 0, 12);
        }

        public Padding SpecialPadding { get; set; }

        public Margin Margin { get; set; }
    }
}
