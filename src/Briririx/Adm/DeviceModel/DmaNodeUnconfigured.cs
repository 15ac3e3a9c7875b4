/*
 * Holds the two flags that node-level applicability rules, such as those on the coupler and noise
 * level containers, read through their ^.^. paths. Its tree node communication context is Area and
 * Node.
 */
using PrireLin;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;


namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Unconfigured Node
    /// </summary>
	[TreenodeCommContext("Area", "Node")]
    public class DmaNodeUnconfigured :
		DataObjectContainerBase
	{
		#region Public Properties

        [NoConstraints]
        public BooleanDataObject IsListEntryValid;

        /// <summary>
        /// Bound through a Dependency with the VariantValueForwarder rule to IsListEntryValid, so
        /// its value follows that flag rather than being set on its own.
        /// </summary>
        [Dependency(typeof(VariantValueForwarder), "IsListEntryValid")]
        [NoConstraints]
        public BooleanDataObject IsListEntryInRefList;
        
        #endregion
        #region Constructor, Destructor and Initialization / Signal Handlers

		#region Constructor

        /// <summary>
        /// Construct DmaNodeUnconfigured
        /// </summary>
        public DmaNodeUnconfigured() { }

		#endregion

		#endregion
	}
}
