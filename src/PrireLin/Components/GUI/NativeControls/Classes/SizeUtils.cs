using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls.Classes
{
    /// <summary>
    /// Sizes the layout code asks controls with (GetPreferredSize at unlimited size).
    /// </summary>
    public static class SizeUtils
    {
        /// <summary>The largest size: no limit in either direction.</summary>
        public static readonly Size MaxSize = new Size(int.MaxValue, int.MaxValue);
    }
}
