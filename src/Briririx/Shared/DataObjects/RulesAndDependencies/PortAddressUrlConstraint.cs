/*
 * Supplies the AlvatecComm check for PortAddressConstraint: once the base has resolved the path to
 * a port, the data object's string and the selected type form a PortAddress that the port
 * validates.
 */
namespace Briririx.Shared.DataObjects.RulesAndDependencies
{
	using Briririx.Shared.DataObjects;
	using Briririx.DataTypes.ALVATECTopology;
    using BrinoLin.Infrastructure.DesignByContract;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;

	/// <summary>
	/// Checks an AlvatecComm address string only when that port type is selected.
	/// </summary>
	public class PortAddressUrlConstraint : PortAddressConstraint
	{
		protected override bool InternalCalculate(TEPort tePort)
		{
            I32DataObject portType = base.Arguments[2] as I32DataObject;

            if (portType.Value == (int)PortAddress.EnumPortType.AlvatecComm)
            {
			    PortAddress portAddress = new PortAddress((base.DataObject as StringDataObject).Value, (PortAddress.EnumPortType)portType.Value);
			    return tePort.CalcAddressConstraint(portAddress);
            }

			// Any other selected type, Invalid included, counts as satisfied.
			return true;			
		}
	}
}
