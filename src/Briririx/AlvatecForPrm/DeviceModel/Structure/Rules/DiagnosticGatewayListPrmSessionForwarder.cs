using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using System.Xml;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.AlvatecForPrm.DeviceModel.Structure.Rules
{
	/// <summary>
	/// Copies the diagnostic gateway list into the target data object and marks the gateways used in the topology.
	/// </summary>
	public class DiagnosticGatewayListPrmSessionForwarder : ArgumentListeningDependencyBase
	{
        /// <summary>
		/// This method will be called to ensure the correct specification
		/// of connected data objects in DataObject and Arguments.
		/// </summary>
		public override void PerformDbCChecks()
		{
			// Argument order is fixed: index 0 is the source gateway list and index 1 is the
			// topology document.
			DbC.Require(this, Arguments.Length == 2, "DiagnosticGatewayListPrmSessionForwarder requires two arguments");
            DbC.Require(this, DataObject is GenericListDataObject<DataTypes.DiagnosticGatewayDeviceItem>, "Target DataObject has wrong type");
			DbC.Require(this, Arguments[0] is GenericListDataObject<DataTypes.DiagnosticGatewayDeviceItem>, "Arguments[0] has wrong type");
            DbC.Require(this, Arguments[1] is XmlDocumentDataObject, "Arguments[1] has wrong type. Must be XmlDocumentDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
		}

        /// <summary>
        /// This function will be calles by ArgumentListeningDependencyBase on initialization and if
        /// the value of one or both arguments changes.
        /// </summary>
        /// <param name="sender">Argument that causes this dependency to call its update method.</param>
        public override void Calculate(Object sender)
        {
            // get old list
            GenericListDataObject<DataTypes.DiagnosticGatewayDeviceItem> targetlist =  DataObject as GenericListDataObject<DataTypes.DiagnosticGatewayDeviceItem>;

            // get new list
            GenericListDataObject<DataTypes.DiagnosticGatewayDeviceItem> sourcelist = Arguments[0] as GenericListDataObject<DataTypes.DiagnosticGatewayDeviceItem>;

            // get topology
            XmlDocumentDataObject topology = Arguments[1] as XmlDocumentDataObject;

            XmlNode tokenElement = null;

            // retrieve values from new list
            Briririx.DataTypes.DiagnosticGatewayDeviceItem[] sourceValues = sourcelist.Value;

            // retrieve values from old list
            Briririx.DataTypes.DiagnosticGatewayDeviceItem[] targetValues = targetlist.Value;

            Briririx.DataTypes.DiagnosticGatewayDeviceItem[] values = new DataTypes.DiagnosticGatewayDeviceItem[sourceValues.Length];

            // if there is one there should be remove the associations to the topology
            if (topology != null)
            {
                // With no topology or no Topology/ALVATEC node, the in-topology flags keep whatever
                // the copied source items carry.
                tokenElement = topology.Value.SelectSingleNode("Topology/ALVATEC");
            }

            for (int i = 0; i < sourceValues.Length; i++)
            {
                // Each item is copied so that setting flags never changes the source list's items.
                values[i] = new DataTypes.DiagnosticGatewayDeviceItem(sourceValues[i]);

                if (tokenElement != null)
                {
                    // A gateway counts as used when the topology has a Port whose Address equals
                    // its IP combined as a diagnostic gateway port address.
                    PortAddress portAddress = new PortAddress(sourceValues[i].IPAddress, PortAddress.EnumPortType.DiagnosticGateway);

                    values[i].IsUsedInTopology = tokenElement.SelectSingleNode(string.Format("Port[@Address='{0}']",
                        portAddress.CombinedAddress)) == null ? false : true;
                       
                }

                // restore LocateALVATECFlag
                for (int j = 0; j < targetValues.Length; j++)
                {
                    if (values[i].IPAddress == targetValues[j].IPAddress)
                    {
                        values[i].Selected = targetValues[j].Selected;
                        break;
                    }
                }
            }

            // Replaces the whole array, so gateways missing from the source are dropped from the
            // target.
            targetlist.Value = values;

            // The rebuilt list is derived data, so it must not leave the session marked as
            // modified by the user.
            targetlist.IsSessionModified = false;
        }
    }
}
