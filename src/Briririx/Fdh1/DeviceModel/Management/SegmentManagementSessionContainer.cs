 

using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;

namespace Briririx.Fdh1.DeviceModel.Management
{
    /// <summary>
    /// Container class for Device online data.
    /// </summary>
    [SessionOnlyContainer()]
    public class SegmentManagementSessionContainer : SegmentManagementContainerBase
    {
        #region Session Functions
        /// <summary>
        /// Calculation function for setting the writability of the DownloadConfiguredSegments action.
        /// Only writable when the power mode permits it, the connection is online and no download is running.
        /// </summary>
        public void RefreshDAWritable(object sender)
        {
            // Both data objects are looked up by path from the tree root; a missing path or
            // another type fails the cast.
            EnumerationDataObjectBase powerModeDO = 
                (EnumerationDataObjectBase)this.Treenode.FindDataObject("$.Information.PowerMode");
            GenericEnumDataObject<EConnectionState> connectionStateDO = 
                (GenericEnumDataObject<EConnectionState>)this.Treenode.FindDataObject("$.CommunicationInformation.ConnectionState");

            // Writable only when power mode is not 3, the connection is online and no download is
            // running; any change to these inputs needs this recalculated.
            this.DownloadConfiguredSegments.IsDAWritable = powerModeDO.Value != 3 &&
                                                           connectionStateDO.Value == EConnectionState.Online &&
                                                           this.DownloadConfiguredSegments.State != ECommandState.Running;
        }
        #endregion
    }
}
