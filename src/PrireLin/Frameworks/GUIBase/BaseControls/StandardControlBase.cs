using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>The base of the standard controls and containers: what they share in their layout (caption, line alignment).</summary>
    public abstract class StandardControlBase : UserControl
    {
        /// <summary>The space in pixels between the parts of a control placed side by side (caption, value, unit, icon).</summary>
        public const int ComponentSpacing = 4;

        private CaptionLabelOptions _labelSettings;

        /// <summary>The caption label's settings (visible, text, width ...); the controls with a caption show it.</summary>
        public virtual CaptionLabelOptions LabelSettings
        {
            get { return _labelSettings ?? (_labelSettings = new CaptionLabelOptions()); }
        }

        /// <summary>How the control is shown when its data object's state asks for it.</summary>
        public virtual ControlVisibility ParameterStateVisibility { get; set; }

        /// <summary>Where the caption stands beside a higher content.</summary>
        public virtual PrireLin.Components.GUI.NativeControls.VerticalAlignment LineAlignment { get; set; }
    }
}
