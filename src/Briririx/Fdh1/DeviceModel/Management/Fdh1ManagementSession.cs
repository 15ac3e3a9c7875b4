/*
 * Declares the session-only root of the FDH-1 management object tree. It groups four subtrees:
 * segment management, management commands, online information and upload. Sibling containers refer
 * to these members by name in paths such as "$.Information.InternalMasterEnabled", so renaming a
 * field breaks those lookups.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

using Briririx.Fdh1.DeviceModel.Structure;
using Briririx.Fdh1.DeviceModel.Online;
using Briririx.Fdh1.DeviceModel.Upload;

namespace Briririx.Fdh1.DeviceModel.Management
{
    /// <summary>
    /// Session-only, like each of the four containers it holds.
    /// </summary>
    [SessionOnlyContainer]
    public class Fdh1ManagementSession : OnlineSessionBase
    {
        #region object tree
        
        /// <summary>
        /// SegmentManagement tree.
        /// </summary>
        public SegmentManagementSessionContainer SegmentManagement;

        /// <summary>
        /// Management tree.
        /// </summary>
        public ManagementSessionContainer Management;

        /// <summary>
        /// Information tree.
        /// </summary>
        public Fdh1InformationContainerSession Information;

        /// <summary>
        /// Upload tree.
        /// </summary>
        public UploadSessionContainer Upload;

        #endregion

    }
}
