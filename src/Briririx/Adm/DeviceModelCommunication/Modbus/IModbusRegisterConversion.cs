using System.Collections;

using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// Maps subregister addresses according to the context when responses are split into bit or
    /// subregister values.
    /// </summary>
    public interface IModbusRegisterConversion : IAllocatable
    {
        /// <summary>
        /// Called when splitting transaction into bit or subregister
        /// responses, to modify subregisterAddress based on the context.
        /// </summary>
        ushort Convert(ushort subregisterAddress, IDictionary context);
    }
}
