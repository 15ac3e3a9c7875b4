namespace Briririx.Services.History
{
    using System.Collections.Generic;
    using Briririx.Services.History.DataTypes;

    /// <summary>
    /// Handles history file elements and revisions. 
    /// Each new DMA firmware should inherit from this class and setup its own history for all supported revisions. 
    /// </summary>
    public abstract class HistoryRevisionHandler
    {
        /// <summary>
        /// Element layouts keyed by history revision byte, filled by derived classes for each
        /// supported firmware.
        /// </summary>
        protected readonly Dictionary<byte, HistoryDataElement[]> _systemHandler = new Dictionary<byte, HistoryDataElement[]>();
        protected readonly Dictionary<byte, HistoryDataElement[]> _segmentHandler = new Dictionary<byte, HistoryDataElement[]>();
        protected readonly Dictionary<byte, HistoryDataElement[]> _nodeHandler = new Dictionary<byte, HistoryDataElement[]>();


        /// <summary>
        /// Current history revision index in the incomming byte array. 
        /// </summary>
        public byte HISTORY_REVISION_INDEX { get; protected set; }

        /// <summary>
        /// Default history revision to use. 
        /// </summary>
        public byte DEFAULT_HISTORY_REVISION { get; protected set; }

        public bool D_LAST_TIME_SYNC_Supported { get; protected set; }

        public HistoryDataElement[] GetSystemHistoryRevisionElements(byte revision)
        {
            return GetHistoryRevisionElements(_systemHandler, revision);
        }

        public HistoryDataElement[] GetSegmentHistoryRevisionElements(byte revision)
        {
            return GetHistoryRevisionElements(_segmentHandler, revision);
        }

        public HistoryDataElement[] GetNodeHistoryRevisionElements(byte revision)
        {
            return GetHistoryRevisionElements(_nodeHandler, revision);
        }

        /// <summary>
        /// An unknown revision gives null rather than an exception, so callers must handle null.
        /// </summary>
        private static HistoryDataElement[] GetHistoryRevisionElements(Dictionary<byte, HistoryDataElement[]> handler, byte revision)
        {
            return handler.ContainsKey(revision) ? handler[revision] : null;
        }

        /// <summary>
        /// Appends b after a, letting a later revision reuse an earlier layout; neither argument
        /// may be null.
        /// </summary>
        protected static HistoryDataElement[] CombineElements(HistoryDataElement[] a, HistoryDataElement[] b)
        {
            HistoryDataElement[] combined = new HistoryDataElement[a.Length + b.Length];
            a.CopyTo(combined, 0);
            b.CopyTo(combined, a.Length);
            return combined;
        }
    }
}
