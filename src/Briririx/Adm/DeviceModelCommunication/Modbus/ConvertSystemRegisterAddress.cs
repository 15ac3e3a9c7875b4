/*
 * Returns the subregister address unchanged as the absolute register, with no segment or node
 * offset.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ConvertSystemRegisterAddress : IModbusRegisterConversion, IAllocatable
    {
        #region IAllocatable Members

        IAllocatable IAllocatable.CreateNewInstance()
        {
            return new ConvertSystemRegisterAddress();
        }

        #endregion

        #region IModbusRegisterConversion Members

        public virtual ushort Convert(ushort subregisterAddress, IDictionary context)
        {
            // The context is never read, so it may be null, empty or without the "Segment" and
            // "Adm.NodeIndex" keys the other converters need.
            return subregisterAddress;
        }

        #endregion
    }
}
