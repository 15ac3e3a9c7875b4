/*
 * Holds the two colours TaskPane reads when painting its background, blended top to bottom from
 * start to end; the defaults are the system's light-light and control colours.
 */
using System.ComponentModel;
using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>The look of a task pane: its background gradient.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TaskPaneSettings
    {
        public TaskPaneSettings()
        {
            GradientStartColor = SystemColors.ControlLightLight;
            GradientEndColor = SystemColors.Control;
        }

        public Color GradientStartColor { get; set; }

        public Color GradientEndColor { get; set; }
    }
}
