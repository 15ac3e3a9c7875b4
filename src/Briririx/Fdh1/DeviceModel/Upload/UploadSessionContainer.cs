using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.DataTypes;
using Briririx.DataTypes;

namespace Briririx.Fdh1.DeviceModel.Upload
{
    /// <summary>
    /// Container class for the upload/download related signal(s) and 
    /// action(s) for controlling the upload/download process.
    /// </summary>
    [SessionOnlyContainer]
    public class UploadSessionContainer : UploadContainerBase
    {
        #region Session Functions
        /// <summary>
        /// Calculation function for setting the writability of the UploadFramData and DeleteFramData actions.
        /// Only writable when connection state is online and no upload is running.
        /// </summary>
        public void RefreshDAWritable(object sender)
        {
            // The connection state is found by path from the tree root and must be of type
            // GenericEnumDataObject<EConnectionState>.
            GenericEnumDataObject<EConnectionState> connectionState =
                (GenericEnumDataObject<EConnectionState>)this.Treenode.FindDataObject("$.CommunicationInformation.ConnectionState");
            // Online and not uploading; a running upload blocks starting another one.
            this.UploadFramData.IsDAWritable = connectionState.Value == EConnectionState.Online &&
                                                this.UploadFramData.State != ECommandState.Running;
            // Delete follows the upload writability, so deleting is never allowed while an upload
            // runs or when offline.
            this.DeleteFramData.IsDAWritable = this.UploadFramData.IsDAWritable;
        }
        #endregion
    }
}
