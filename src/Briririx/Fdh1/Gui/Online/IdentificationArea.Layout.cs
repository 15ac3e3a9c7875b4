/*
 * Lays out a device picture box and two shadowed sections that sit side by side. Each shadow's
 * height comes from its inner section's preferred height plus that section's vertical margin and
 * the shadow's vertical padding. Both shadows take the taller of the two heights and are pinned to
 * the container's top padding, while the picture box is centred vertically. Horizontal positions
 * stay as they are. GetPreferredSize repeats the section height calculation and also counts the
 * picture box.
 */
namespace Briririx.Fdh1.Gui.Online {
    using BrinoLin.Infrastructure.Logging;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.Classes;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Layout;

    partial class IdentificationArea {

        /// <summary>
        /// The layout engine
        /// </summary>
        private class IdentificationAreaLayoutEngine : LayoutEngine {
            public Size GetPreferredSize(IdentificationArea ia) {
                Size proposedSize = Size.Empty;
                // Width is the shadow's current width. Height example: inner preferred 80 + margin
                // 6 + padding 4 = 90.
                Size secondSectionSize = new Size(ia.shadowDeviceFunctions.Width, ia.sectionDeviceFunctions.GetPreferredSize(SizeUtils.MaxSize).Height + ia.sectionDeviceFunctions.Margin.Vertical + ia.shadowDeviceFunctions.Padding.Vertical);
                Size firstSectionSize = new Size(ia.shadowMeasurementInfo.Width, ia.sectionMeasurementInfo.GetPreferredSize(SizeUtils.MaxSize).Height + ia.sectionMeasurementInfo.Margin.Vertical + ia.shadowMeasurementInfo.Padding.Vertical);
                proposedSize.Height = Math.Max(secondSectionSize.Height, firstSectionSize.Height);
                proposedSize.Height = Math.Max(ia.pictureboxDeviceImage.GetPreferredSize(SizeUtils.MaxSize).Height, proposedSize.Height);
                proposedSize.Width = Math.Max(ia.shadowDeviceFunctions.Right, ia.shadowMeasurementInfo.Right);
                // Width comes from existing right edges, so it reflects positions set earlier
                // rather than preferred widths.
                proposedSize.Width = Math.Max(ia.pictureboxDeviceImage.Right, proposedSize.Width);
                return proposedSize;
            }

            public override bool Layout(object container, LayoutEventArgs layoutEventArgs) {
                IdentificationArea ia = (container as IdentificationArea);

                Size secondSectionSize = new Size(ia.shadowDeviceFunctions.Width, ia.sectionDeviceFunctions.GetPreferredSize(SizeUtils.MaxSize).Height + ia.sectionDeviceFunctions.Margin.Vertical + ia.shadowDeviceFunctions.Padding.Vertical);
                Size firstSectionSize = new Size(ia.shadowMeasurementInfo.Width, ia.sectionMeasurementInfo.GetPreferredSize(SizeUtils.MaxSize).Height + ia.sectionMeasurementInfo.Margin.Vertical + ia.shadowMeasurementInfo.Padding.Vertical);

                // Only AutoSize mode uses the image's preferred size; any other mode keeps the
                // box's current size.
                Size pictureboxSize = (ia.pictureboxDeviceImage.SizeMode == PictureBoxSizeMode.AutoSize ? ia.pictureboxDeviceImage.GetPreferredSize(SizeUtils.MaxSize) : ia.pictureboxDeviceImage.Size);

                int sectionHeight = Math.Max(secondSectionSize.Height, firstSectionSize.Height);
                // Example: container height 100, picture 60 gives top 20. A picture taller than
                // the container gets a negative top.
                ia.pictureboxDeviceImage.Bounds = new Rectangle(ia.pictureboxDeviceImage.Left, (ia.Height - pictureboxSize.Height) / 2, pictureboxSize.Width, pictureboxSize.Height);
                // Both shadows share sectionHeight, so they line up even when one section has less
                // content.
                ia.shadowDeviceFunctions.Bounds = new Rectangle(ia.shadowDeviceFunctions.Left, ia.Padding.Top, secondSectionSize.Width, sectionHeight);
                ia.shadowMeasurementInfo.Bounds = new Rectangle(ia.shadowMeasurementInfo.Left, ia.Padding.Top, firstSectionSize.Width, sectionHeight);

                // Returning AutoSize asks the parent to lay out again, since this control's size
                // may follow its preferred size.
                return ia.AutoSize;
            }
        }
    }
}
