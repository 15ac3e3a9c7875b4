// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.TextRow): a row showing one text.
namespace Xceed.Grid
{
    public class TextRow : Row
    {
        private string _text = string.Empty;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                Invalidate();
            }
        }
    }
}
