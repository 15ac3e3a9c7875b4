using Briririx.Alvatec.DeviceModel.Structure;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Documentation;
using PrireLin.Frameworks.DataObjects.Documentation.Labels;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using Briririx.AlvatecForPrm.DeviceModel.DataObjectContainer;
using Briririx.AlvatecForPrm.DeviceModel.Structure.Containers;

namespace Briririx.AlvatecForPrm.DeviceModel 
{
	/// <summary>
	/// Offline session class for managing the file based device model and operations provided via command data
	/// objects directly.
	/// </summary>
	public class AlvatecForPrmOfflineSession : AlvatecOfflineSessionBase
	{
        /// <summary>
        /// ALVATEC specific topology
        /// </summary>
        public AlvatecForPrmTopologyContainer Topology;

        /// <summary>
        /// The device model's PrmId and the address data derived from it (see the offline device
        /// model), as the FDT adapter writes and reads them on this session.
        /// </summary>
        [DAWritable]
        [PrireLin.Frameworks.DataObjects.RulesAndDependencies.Constraint(typeof(Rules.PrmIdConstraint))]
        public U32DataObject PrmId;
        public AddressInformationContainer AdmInformation;
                
        #region Eventhandler for restoring LastUpdateList
        public DiagnosticGatewayContainer DiagnosticGatewayProperties;

        public void PreApplyEventHandler(IDataObjectSession sender)
        {
        }


        /// <summary>
        /// Runs after a session revert, when the gateway list values may be unchanged but derived
        /// data still needs recalculation.
        /// </summary>
        public void PostRevertEventHandler(IDataObjectSession sender)
        {
            // reset diagnostic gateway list
            Briririx.DataTypes.DiagnosticGatewayDeviceItem[] tmpList = DiagnosticGatewayProperties.DiagnosticGatewayList_.Value;
            // Assigning an empty array first forces a real value change, so the following
            // reassignment of the saved list notifies listeners even though the content matches
            // the reverted value.
            DiagnosticGatewayProperties.DiagnosticGatewayList_.Value = new Briririx.DataTypes.DiagnosticGatewayDeviceItem[0];
            // Restoring the saved array re-triggers dependencies such as the forwarder that
            // rebuilds the session list and its topology flags.
            DiagnosticGatewayProperties.DiagnosticGatewayList_.Value = tmpList;
        }
        #endregion
    }
}
