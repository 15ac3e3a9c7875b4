/*
 * Checks the data object's string as a Diagnostic Gateway address on the resolved port, only when
 * the selected port type is DiagnosticGateway; every other type passes.
 */
namespace Briririx.Shared.DataObjects.RulesAndDependencies
{
	using Briririx.Shared.DataObjects;
	using Briririx.DataTypes.ALVATECTopology;
    using BrinoLin.Infrastructure.DesignByContract;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;

	public class PortAddressGatewayConstraint : PortAddressConstraint
	{
		protected override bool InternalCalculate(TEPort tePort)
		{
            I32DataObject portType = base.Arguments[2] as I32DataObject;

            if (portType.Value == (int)PortAddress.EnumPortType.DiagnosticGateway)
            {
                // The address text and the selected type form the PortAddress that the port
                // validates.
                PortAddress portAddress = new PortAddress((base.DataObject as StringDataObject).Value, (PortAddress.EnumPortType)portType.Value);
                return tePort.CalcAddressConstraint(portAddress);
            }

            return true;			
		}
	}
}
