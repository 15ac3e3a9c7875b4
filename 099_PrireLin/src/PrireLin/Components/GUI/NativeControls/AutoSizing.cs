using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The size an auto-sized control takes in the direction(s) it may grow: the other
    /// dimension keeps the control's current size.
    /// </summary>
    internal static class AutoSizing
    {
        public static Size Limit(AutoSizeDirection direction, Size current, Size preferred)
        {
            switch (direction)
            {
                case AutoSizeDirection.Vertical:
                    return new Size(current.Width, preferred.Height);
                case AutoSizeDirection.Horizontal:
                    return new Size(preferred.Width, current.Height);
                default:
                    return preferred;
            }
        }
    }
}
