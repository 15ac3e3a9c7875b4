/*
 * The top item of the database tree. Its Id is -1, and its key is the fixed string "Root". It
 * holds no state of its own: every member forwards to the shared SqlDatabase. Lookups of top-level
 * folders and segments pass null as the parent. It also exposes the per-device transaction
 * revision that upload operations read and write, keyed by serial number.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;


namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// Used to mark Fdh1Root as Type to avoid generics
    /// </summary>
    public class Fdh1Root:Fdh1DataBaseItem
    {
        /// <summary>
        /// Id -1 and label "Root" mark this item as the root, not a stored row.
        /// </summary>
        internal Fdh1Root(SqlDatabase database)
            : base(-1, "Root", database)
        { }

        public override string Key
        {
            get
            {
                return "Root";
            }
        }

        public override void Refresh()
        {
            // The root cannot be reloaded, so any Refresh call throws.
            throw new NotSupportedException();
        }

        public string DatabaseIdentString
        {
            get
            {
                return this.Database.DatabaseIdentString;
            }
        }

        #region list folders and segments
        public List<Folder> GetSubFolders()
        {
            // Null as the parent selects the folders that sit directly under the root.
            return this.Database.GetSubFolders(null);
        }

        public List<Segment> GetSegments()
        {
            return this.Database.GetSegments(null);
        }
        public Segment GetSegment(Guid segmentUuid)
        {
            return this.Database.GetSegment(segmentUuid);
        }
        #endregion
        #region upload operations

        /// <summary>
        /// The return value tells whether a revision was found; read the out value only when it is
        /// true.
        /// </summary>
        public bool GetDeviceTransactionRevision(string serialNumber, out uint transactionRevision)
        {
            return this.Database.GetDeviceTransactionRevision(serialNumber, out  transactionRevision);
        }

        public void SetDeviceTransactionRevision(string serialNumber, uint transactionRevision)
        {
            this.Database.SetDeviceTransactionRevision(serialNumber, transactionRevision);
        }
        #endregion
    }
}
