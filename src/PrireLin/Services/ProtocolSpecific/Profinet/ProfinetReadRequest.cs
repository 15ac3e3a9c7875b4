/*
 * Describes a Profinet read request: the base request's addressing fields plus a length. The
 * length is also appended to the hash data, so it takes part in the request's hash.
 */
using PrireLin.Services.Application.Communication.TransactionManagementService;
using System.Collections;
using System;
namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    [Serializable]
    public sealed class ProfinetReadRequest : ProfinetRequest
	{
        public readonly UInt32 Length;
		
		public ProfinetReadRequest(UInt32 reference, bool mayFail, 
            UInt32 api, UInt16 slot, UInt16 subslot, UInt16 index,
            UInt32 length) 
            : base(reference, mayFail, api, slot, subslot, index)
		{
            Length = length;
		}

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            // The base fields are added first, so the length always comes after index in the hash
            // data.
            customHashFields.Add(Length);
        }
    }
}
