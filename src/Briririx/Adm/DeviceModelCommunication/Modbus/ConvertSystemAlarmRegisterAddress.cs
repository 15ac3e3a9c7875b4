/*
 * Places system registers in the alarm area: the base returns the sub-register unchanged and 32768
 * is added, so sub-registers 0 to 32767 map to 32768 to 65535.
 */
using System;
using System.Collections;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ConvertSystemAlarmRegisterAddress : ConvertSystemRegisterAddress, IAllocatable
    {
        #region IAllocatable Members

        /// <summary>
        /// The base implements CreateNewInstance explicitly, so IAllocatable is listed again on
        /// this class to make allocation through the interface create the alarm variant.
        /// </summary>
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return new ConvertSystemAlarmRegisterAddress();
        }

        #endregion

        public override ushort Convert(ushort subregisterAddress, IDictionary context)
        {
            // The alarm area adds 32768. For example, 10 becomes 32778. ToUInt16 throws if the sum
            // exceeds 65535.
            return System.Convert.ToUInt16(base.Convert(subregisterAddress, context) + 32768);
        }
    }
}
