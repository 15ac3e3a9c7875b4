/*
 * Maps a segment-relative subregister address to an absolute Modbus register by adding 4096
 * registers per segment, with the segment index read from the context key "Segment" and offset by
 * one.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ConvertSegmentRegisterAddress : IModbusRegisterConversion, IAllocatable
    {
        #region IAllocatable Members

        IAllocatable IAllocatable.CreateNewInstance()
        {
            return new ConvertSegmentRegisterAddress();
        }

        #endregion

        #region IModbusRegisterConversion Members

        public virtual ushort Convert(ushort subregisterAddress, IDictionary context)
        {
            var segmentIndex = context["Segment"] as U32Value;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, segmentIndex != null,
                                                             "Segment index not found in context");
            // Example: segment 2 and subregister 10 give 4096*3 + 10 = 12298; the sum no longer
            // fits a ushort from segment index 15 on.
            return System.Convert.ToUInt16((4096u*(segmentIndex.Value + 1)) +
                                           subregisterAddress);
        }

        #endregion
    }
}
