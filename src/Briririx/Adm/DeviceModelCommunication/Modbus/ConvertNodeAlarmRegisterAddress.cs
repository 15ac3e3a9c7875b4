/*
 * Places node registers in the alarm area. The base ConvertNodeRegisterAddress resolves the node
 * address from the Segment and Adm.NodeIndex context entries, and this class shifts that address
 * by 32768.
 */
using System;
using System.Collections;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ConvertNodeAlarmRegisterAddress : ConvertNodeRegisterAddress
    {
        #region IAllocatable Members

        /// <summary>
        /// Overriding the virtual factory makes allocation yield this alarm variant instead of the
        /// plain node converter.
        /// </summary>
        public override IAllocatable CreateNewInstance()
        {
            return new ConvertNodeAlarmRegisterAddress();
        }

        #endregion

        public override ushort Convert(ushort subregisterAddress, IDictionary context)
        {
            // Adds 32768 to the node address. For example, 4291 becomes 37059, and ToUInt16 throws
            // on overflow.
            return System.Convert.ToUInt16(base.Convert(subregisterAddress, context) + 32768);
        }
    }
}
