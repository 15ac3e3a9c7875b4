namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>The space between an expando's edges and its items, side by side.</summary>
    public class Padding
    {
        public Padding()
        {
        }

        public Padding(int left, int top, int right, int bottom)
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
