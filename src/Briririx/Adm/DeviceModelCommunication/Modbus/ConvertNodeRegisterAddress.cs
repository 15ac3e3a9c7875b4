/*
 * Maps a node-relative subregister address to an absolute Modbus register: it adds a 4096-register
 * block per segment and a 64-register block per node, with both indexes read from the context and
 * offset by one.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ConvertNodeRegisterAddress : IModbusRegisterConversion, IAllocatable
    {
        #region IAllocatable Members

        public virtual IAllocatable CreateNewInstance()
        {
            return new ConvertNodeRegisterAddress();
        }

        #endregion

        #region IModbusRegisterConversion Members

        public virtual ushort Convert(ushort subregisterAddress, IDictionary context)
        {
            var segmentIndex = context["Segment"] as U32Value;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, segmentIndex != null,
                                                             "Segment index not found in context");
            var nodeIndex = context["Adm.NodeIndex"] as U32Value;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, nodeIndex != null,
                                                             "Node index not found in context");

            // Example: segment 0, node 2 and subregister 5 give 4096*1 + 64*3 + 5 = 4293;
            // Convert.ToUInt16 throws OverflowException once the sum passes 65535, as it does from
            // segment index 15 on.
            return System.Convert.ToUInt16(
                (4096u*(segmentIndex.Value + 1)) +
                (64u*(nodeIndex.Value + 1)) +
                subregisterAddress);
        }

        #endregion
    }
}
