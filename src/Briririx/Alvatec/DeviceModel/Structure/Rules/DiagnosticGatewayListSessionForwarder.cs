/*
 * Rebuilds the target diagnostic gateway list from a source list. Every source item is copied and
 * marked as used when the optional ALVATEC topology has a diagnostic gateway port at its IP
 * address. Each copy also keeps the Selected state of the target item with the same IP address.
 * The result replaces the target value, and the target's session-modified flag is then cleared.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.DataObjects;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Alvatec.DeviceModel.Structure.Rules
{
	public class DiagnosticGatewayListSessionForwarder : PrireLin.Frameworks.DataObjects.RulesAndDependencies.ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
		{
			// There are one or two arguments: the source list, then optionally the topology
			// object. The target must be writable because Calculate assigns to it.
			DbC.Require(this, this.Arguments.Length > 0, "MarkDiagGwAsAssignedDependency requires at least one argument");
			DbC.Require(this, this.Arguments.Length <= 2, "MarkDiagGwAsAssignedDependency requires max two arguments");
			DbC.Require(this, this.DataObject is GenericListDataObject<DiagnosticGatewayDeviceItem>, "Target DataObject has wrong type");
			DbC.Require(this, this.Arguments[0] is GenericListDataObject<DiagnosticGatewayDeviceItem>, "Arguments[0] has wrong type");
			if(this.Arguments.Length == 2)
				DbC.Require(this, this.Arguments[1] is AlvatecTopologyObject, "Arguments[1] has wrong type");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");

		}

		public override void Calculate(object sender)
		{
			// Get arguments and destination data object
			GenericListDataObject<DiagnosticGatewayDeviceItem> destobject = this.DataObject as GenericListDataObject<DiagnosticGatewayDeviceItem>;
			GenericListDataObject<DiagnosticGatewayDeviceItem> sourceobject = this.Arguments[0] as GenericListDataObject<DiagnosticGatewayDeviceItem>;
			TEAlvatec teAlvatec = null;
			if (this.Arguments.Length == 2)
			{
				AlvatecTopologyObject topobj = this.Arguments[1] as AlvatecTopologyObject;
				teAlvatec = topobj.Value;
			}

			DiagnosticGatewayDeviceItem[] sourcelist = sourceobject.Value;
			DiagnosticGatewayDeviceItem[] destlist = destobject.Value;

			// Compare
			DiagnosticGatewayDeviceItem[] translist = new DiagnosticGatewayDeviceItem[sourcelist.Length];
			// Source order and length define the result, and target items whose IP address is
			// absent from the source are dropped. For example, source A, B against a target
			// holding only B selected gives A as copied and B selected.
			for (int i = 0; i < sourcelist.Length; ++i)
			{
				translist[i] = new DiagnosticGatewayDeviceItem(sourcelist[i]);
				if(teAlvatec != null)
				{
					// A gateway counts as used when the topology has a diagnostic gateway port at
					// its IP address.
					PortAddress searchPortAddress = new PortAddress(sourcelist[i].IPAddress, PortAddress.EnumPortType.DiagnosticGateway);
					TEPort port = teAlvatec.FindPortByAddress(searchPortAddress);
					// Without a topology argument this flag is left as the copy set it.
					translist[i].IsUsedInTopology = !(port is null);
				}
				// Check if assigned
				for (int j = 0; j < destlist.Length; ++j)
				{
					// The first target item with a matching IP address supplies Selected, and
					// later duplicates are ignored.
					if (translist[i].IPAddress == destlist[j].IPAddress)
					{
						translist[i].Selected = destlist[j].Selected;
						break;
					}
				}
			}
			// Assign
			destobject.Value = translist;
			// The flag is cleared after the assignment, so the refreshed list is not marked as
			// session-modified.
			destobject.IsSessionModified = false;
		}
    }
}
