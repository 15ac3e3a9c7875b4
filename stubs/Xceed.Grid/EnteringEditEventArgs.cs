// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.EnteringEditEventArgs): a cell is about to be
// edited; a handler may refuse it (Cancel).
using System;

namespace Xceed.Grid
{
    public class EnteringEditEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
