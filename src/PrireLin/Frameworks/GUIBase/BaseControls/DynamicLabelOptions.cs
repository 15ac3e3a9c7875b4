using System.ComponentModel;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// Label settings whose text comes from the data object (Dynamic) or is fixed (FixedText).
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DynamicLabelOptions : StandardControlLabelOptions
    {
        /// <summary>Where the caption comes from (Dynamic: the data object's label).</summary>
        public LabelText Text { get; set; }

        /// <summary>The caption where Text is not Dynamic.</summary>
        public string FixedText { get; set; }
    }
}
