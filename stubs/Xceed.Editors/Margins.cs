// Stand-in for the Xceed Editors for .NET library (Xceed.Editors.Margins), which cannot be had here: the
// space an editor control leaves between its edge and its text (left, right, top, bottom).
namespace Xceed.Editors
{
    public struct Margins
    {
        public Margins(int left, int right, int top, int bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
