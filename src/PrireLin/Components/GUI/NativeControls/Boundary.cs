using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The space kept at the four sides of a control, as the designer writes it; it stands for
    /// the Padding of the same sides.
    /// </summary>
    public struct Boundary
    {
        private readonly int _left;
        private readonly int _top;
        private readonly int _right;
        private readonly int _bottom;

        public Boundary(int left, int top, int right, int bottom)
        {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
        }

        public static implicit operator Padding(Boundary boundary)
        {
            return new Padding(boundary._left, boundary._top, boundary._right, boundary._bottom);
        }
    }
}
