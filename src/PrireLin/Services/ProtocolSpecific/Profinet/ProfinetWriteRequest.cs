/*
 * Describes a Profinet write to the address given by api, slot, subslot and index, carrying the
 * bytes to send. The reference, mayFail flag and address are passed unchanged to ProfinetRequest.
 */
using System;
using System.Collections;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    [Serializable]
    public sealed class ProfinetWriteRequest : ProfinetRequest
    {
        public readonly byte[] Data;

        public ProfinetWriteRequest(uint reference, bool mayFail, uint api, ushort slot, ushort subslot, ushort index, byte[] data)
            : base(reference, mayFail, api, slot, subslot, index)
        {
            // Rejects null data. The array is stored by reference, so later changes made by the
            // caller show up in this request.
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, data);

            Data = data;
        }

        public override string ToString()
        {
            // Only the length of Data is printed, not its bytes.
            return base.ToString() +
                " DataLength: " + this.Data.Length;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            // Each byte is added to the hash fields individually, so two requests with equal
            // content produce the same data from this step.
            customHashFields.AddRange(Data);
        }
    }
}
