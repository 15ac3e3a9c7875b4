using System;
using System.Collections;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Alvatec.DeviceModel.Structure.Rules
{
	/// <summary>
	/// Keeps the gateway list in line with a list of access point addresses.
	/// </summary>
	public class AccessPointListForwarder : PrireLin.Frameworks.DataObjects.RulesAndDependencies.ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
		{
		}

		/// <summary>
		/// Assumes one string-array argument and a gateway-list target, since no contract checks
		/// are made.
		/// </summary>
		public override void Calculate(object sender)
		{
			// Get arguments and destination data object
			GenericListDataObject<DiagnosticGatewayDeviceItem> destobject = this.DataObject as GenericListDataObject<DiagnosticGatewayDeviceItem>;
			StringArrayDataObject sourceObject = this.Arguments[0] as StringArrayDataObject;
			
			// Compare
			ArrayList foundDiagGwIpAddresses = new ArrayList();
			ArrayList accessPointAddresses = new ArrayList(sourceObject.Value);
			ArrayList diagGwList = new ArrayList(destobject.Value);

			// First step: Remove all connections that are in none of the access points except the local diag gateway
			foreach (DiagnosticGatewayDeviceItem diaGw in destobject.Value)
			{
				if (accessPointAddresses.Contains(diaGw.AccessPoint))
				{
					// Add IP address to foundDiagGwIpAddresses in case it is again contained in accessPointAddresses
					foundDiagGwIpAddresses.Add(diaGw.AccessPoint);
				} 
				else
				{
					// Local gateways stay even when no access point lists them.
					if (!diaGw.IsLocal)
					{
						// Remove from list
						diagGwList.Remove(diaGw);
					}
				}
			}

			// Second step: add all access points to diag gateway list that were not in that list
			foreach (string apString in accessPointAddresses)
			{
				// Each access point not already present becomes a new unassigned gateway, using
				// its address for both address fields; an address listed twice in the access point
				// list is added twice.
				if (!foundDiagGwIpAddresses.Contains(apString))
					diagGwList.Add(new DiagnosticGatewayDeviceItem(string.Empty, apString, apString, DiagnosticGatewayStatus.NotAssigned, DiagnosticGatewayFlags.None, 0, string.Empty));
			}

			// Assign back
			destobject.Value = (DiagnosticGatewayDeviceItem[])diagGwList.ToArray(typeof(DiagnosticGatewayDeviceItem));
		}
    }
}
