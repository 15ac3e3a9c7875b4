using System.Drawing;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A flat button in the Office XP look: its image above its text, a frame only while the
    /// mouse is over it.
    /// </summary>
    public class ImageOfficeXpButton : AdvancedButton
    {
        public ImageOfficeXpButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = SystemColors.GradientInactiveCaption;
            ImageAlign = ContentAlignment.MiddleCenter;
            TextAlign = ContentAlignment.BottomCenter;
            TextImageRelation = TextImageRelation.ImageAboveText;
        }
    }
}
