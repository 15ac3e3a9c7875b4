using System;

namespace AlleLix
{
    /// <summary>
    /// Base class for Write Requests.
    /// </summary>
    [Serializable]
    public abstract class MBWriteReq : ModbusRequest
    {
        /// <summary>
        /// Used only internally.  This method is overwritten in child classes.
        /// </summary>
        /// <param name="modbusAddress">Modbus address that will be transmitted or was received.</param>
        /// <param name="reference">Integer data to be transmitted.</param>
        /// <param name="maxRetries">Max amount of retries before failing.</param>
        protected MBWriteReq(byte modbusAddress, uint reference, uint maxRetries)
            : base(modbusAddress, reference, maxRetries)
        {

        }
    }
}
