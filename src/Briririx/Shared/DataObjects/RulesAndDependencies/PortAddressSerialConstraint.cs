/*
 * Validates a serial port number on the resolved port when the port type argument is SerialPort;
 * every other port type passes.
 */
namespace Briririx.Shared.DataObjects.RulesAndDependencies
{
	using Briririx.Shared.DataObjects;
	using Briririx.DataTypes.ALVATECTopology;
    using BrinoLin.Infrastructure.DesignByContract;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
    using BrinoLin.BasicDataTypes;

	public class PortAddressSerialConstraint : PortAddressConstraint
	{
		protected override bool InternalCalculate(TEPort tePort)
		{
            I32DataObject portType = base.Arguments[2] as I32DataObject;

            if (portType.Value == (int)PortAddress.EnumPortType.SerialPort)
            {
                // Here the data object holds an integer, turned into text before building the
                // PortAddress; for example, 3 becomes "3".
                I32DataObject dataObject = base.DataObject as I32DataObject;
			    PortAddress portAddress = new PortAddress((dataObject.Value).ToString(), (PortAddress.EnumPortType)portType.Value);
			    return tePort.CalcAddressConstraint(portAddress);
            }

			return true;			
		}
	}
}
