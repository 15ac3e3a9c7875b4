/*
 * Holds the abort-response parameters for a Modbus link: the COM port name, the Modbus address and
 * the disconnect response. The values are set once in the constructor and are used both in the
 * text form and in the hash fields.
 */
using System;
using System.Collections;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
    /// <summary>
    /// Used to send AbortResponseParameters
    /// 
    /// Inherits from AbortResponseParameters CoDIA.Services.Application.Communication.CommunicationManagementService
    /// </summary>
    [Serializable]
    public class ModbusAbortResponseParameters : AbortResponseParameters
    {
        // the comPortName
        public readonly string ComPortName;

        // the modbusAddress
        public readonly byte ModbusAddress;

        // the disconnectResponse
        public readonly uint DisconnectResponse;

        /// <summary>
        /// Leaves ComPortName null and both numbers zero, so ToString shows an empty quoted name.
        /// </summary>
        public ModbusAbortResponseParameters()
        {
        }

        public ModbusAbortResponseParameters(string comPortName, byte modbusAddress, uint disconnectResponse)
        {
            ComPortName = comPortName;
            ModbusAddress = modbusAddress;
            DisconnectResponse = disconnectResponse;
        }

        /// <summary>
        /// Overrides Object.ToString()
        /// </summary>
        /// <returns>The string for this instance</returns>
        public override string ToString()
        {
            // GetType() prints the full type name, followed for example by (ComPortName: "COM1",
            // ModbusAddress: 5, DisconnectResponse: 0).
            return GetType() + "("
                + "ComPortName: \"" + ComPortName + "\""
                + ", ModbusAddress: " + ModbusAddress
                + ", DisconnectResponse: " + DisconnectResponse
                + ")";
        }

        /// <summary>
        /// The base entries are added first, then the three fields in a fixed order, so instances
        /// that differ in any of them give different field lists.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            customHashFields.Add(ComPortName);
            customHashFields.Add(ModbusAddress);
            customHashFields.Add(DisconnectResponse);
        }
    }
}
