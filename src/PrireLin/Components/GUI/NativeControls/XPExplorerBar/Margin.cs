namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>The space around an expando or task item, side by side.</summary>
    public class Margin
    {
        public Margin()
        {
        }

        public Margin(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        /// <summary>Left and Right together.</summary>
        public int Horizontal
        {
            get { return Left + Right; }
        }

        /// <summary>Top and Bottom together.</summary>
        public int Vertical
        {
            get { return Top + Bottom; }
        }
    }
}
