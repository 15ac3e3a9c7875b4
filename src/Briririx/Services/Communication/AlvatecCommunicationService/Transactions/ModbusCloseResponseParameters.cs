/*
 * Holds the result of closing a Modbus connection: the COM port name, the Modbus address and the
 * disconnect response. The constructor sets them once, and they feed both ToString and the hash
 * data.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
	/// <summary>
	/// Response parameters of a closed Modbus connection.
	/// </summary>
	[Serializable()]  
	public class ModbusCloseResponseParameters : CloseResponseParameters
	{
		public readonly string ComPortName;
		public readonly byte ModbusAddress;
		public readonly uint DisconnectResponse;

		/// <summary>
		/// Leaves all three fields at their defaults: a null port name, address 0 and response 0.
		/// </summary>
		public ModbusCloseResponseParameters()
		{
		}

		public ModbusCloseResponseParameters(string comPortName, byte modbusAddress, uint disconnectResponse)
		{
			ComPortName = comPortName;
			ModbusAddress = modbusAddress;
			DisconnectResponse = disconnectResponse;
		}

		#region Overwritten methods

		public override string ToString()
		{
			return this.GetType().ToString() + "(ComPortName: \"" + ComPortName +
				"\", ModbusAddress: " + ModbusAddress + ", DisconnectResponse: " + DisconnectResponse + ")";
		}

		/// <summary>
		/// The base fields come first, then the three fields in declaration order; changing that
		/// order changes the hash data produced.
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData (customHashFields);
			customHashFields.Add (ComPortName);
			customHashFields.Add (ModbusAddress);
			customHashFields.Add (DisconnectResponse);
		}

		#endregion
	}
}
