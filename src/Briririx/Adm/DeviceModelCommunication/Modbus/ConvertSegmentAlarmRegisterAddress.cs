/*
 * Shifts the segment register address up by 32768, so segment 0 and subregister 5 give 4101 +
 * 32768 = 36869.
 */
using System;
using System.Collections;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ConvertSegmentAlarmRegisterAddress : ConvertSegmentRegisterAddress, IAllocatable
    {
        #region IAllocatable Members

        /// <summary>
        /// Because this class lists IAllocatable again, this explicit implementation replaces the
        /// base class's, so cloning yields the alarm converter.
        /// </summary>
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return new ConvertSegmentAlarmRegisterAddress();
        }

        #endregion

        public override ushort Convert(ushort subregisterAddress, IDictionary context)
        {
            return System.Convert.ToUInt16(base.Convert(subregisterAddress, context) + 32768);
        }
    }
}
