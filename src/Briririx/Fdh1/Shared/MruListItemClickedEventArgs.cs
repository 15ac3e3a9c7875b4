/*
 * Event data holding a filename that is fixed at construction and read-only to handlers, for a
 * clicked Mru list item.
 */
using System;

namespace Briririx.Fdh1.Shared
{
    public class MruListItemClickedEventArgs : EventArgs
    {
        #region Properties

        public string Filename { get; private set; }

        #endregion

        #region Construction

        public MruListItemClickedEventArgs(string filename)
        {
            Filename = filename;
        }

        #endregion
    }
}
