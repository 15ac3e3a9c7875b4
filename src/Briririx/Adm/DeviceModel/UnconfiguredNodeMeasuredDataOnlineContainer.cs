using System.ComponentModel;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Device Model Container for the node measured data.
    /// </summary>
    public class UnconfiguredNodeMeasuredDataOnlineContainer :
        NodeMeasuredDataOnlineContainer
    {
        #region Public Properties

        /// <summary>
        /// Unconfigured nodes add signal level and coupler data to the noise and jitter data in the
        /// base.
        /// </summary>
        public DmaNodeOnlineUnconfigured_SIGNAL_LEVEL SIGNAL_LEVEL;
        public DmaNodeOnline_COUPLER COUPLER;

        #endregion


        #region Constructor, Destructor and Initialization / Signal Handlers

        /// <summary>
        /// Constructor of the unconfigured node measured data online device model container.
        /// </summary>
        public UnconfiguredNodeMeasuredDataOnlineContainer() { }

        #endregion
    }
}
