using System;
using System.Collections;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
    [Serializable]
    public class AlvatecCloseResponseParameters : ModbusCloseResponseParameters
    {
        public AlvatecCloseResponseParameters()
            : base()
        {
        }

        public AlvatecCloseResponseParameters(string comPortName, byte modbusAddress, uint disconnectResponse)
            : base(comPortName, modbusAddress, disconnectResponse)
        {
        }

        /// <summary>
        /// The concrete type is added so an ALVATEC close response hashes differently from a plain
        /// Modbus one with the same fields.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(typeof(AlvatecCloseResponseParameters));
        }
    }
}
