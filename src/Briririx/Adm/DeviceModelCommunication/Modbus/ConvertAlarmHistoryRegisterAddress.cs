using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// Alarm history chunks: 96-register blocks (12 entries of 16 bytes) from the subregister
    /// address, the chunk taken from the context ("Adm.AlarmHistoryChunk").
    /// </summary>
    public class ConvertAlarmHistoryRegisterAddress : IModbusRegisterConversion, IAllocatable
    {
        #region IAllocatable Members

        IAllocatable IAllocatable.CreateNewInstance()
        {
            return new ConvertAlarmHistoryRegisterAddress();
        }

        #endregion

        #region IModbusRegisterConversion Members

        public virtual ushort Convert(ushort subregisterAddress, IDictionary context)
        {
            var chunk = context["Adm.AlarmHistoryChunk"] as U8Value;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, chunk != null,
                                                             "Alarm history chunk not found in context");
            // Chunk 2 with sub-register 2000 gives 2000 + 96*2 = 2192.
            return System.Convert.ToUInt16(subregisterAddress + 96u*chunk.Value);
        }

        #endregion
    }
}
