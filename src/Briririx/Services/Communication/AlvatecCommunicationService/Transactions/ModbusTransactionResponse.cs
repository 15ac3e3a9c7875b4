/*
 * Wraps a Modbus response as a serializable transaction response, optionally with the name of the
 * COM port. ToString includes both values, and both are added to the hash data after the base
 * class's fields.
 */
using System;
using System.Collections;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions 
{
	using AlleLix;
	using PrireLin.Services.Application.Communication.TransactionManagementService;

	[Serializable]
	public class ModbusTransactionResponse : TransactionResponseBase
	{
		public readonly ModbusResponse ModbusProtocolItem;
		public readonly string ComPortName;

		/// <summary>
		/// With this constructor ComPortName stays null, and ToString prints it as empty quotes.
		/// </summary>
		public ModbusTransactionResponse ( ModbusResponse modbusProtocolItem )
		{
			ModbusProtocolItem = modbusProtocolItem;
		}

		public ModbusTransactionResponse(String comPortName, ModbusResponse modbusProtocolItem)
			: this(modbusProtocolItem)
		{
			ComPortName = comPortName;
		}

		public override string ToString ()
		{
			return ( GetType().ToString() + "(ComPortName: \"" + ComPortName + "\"; ModbusResponse: " + ModbusProtocolItem + ")" );
		}

		protected override void OnGetHashData ( ArrayList customHashFields )
		{
			base.OnGetHashData ( customHashFields );

			customHashFields.Add ( ModbusProtocolItem );
			customHashFields.Add ( ComPortName );
		}
	}
}
