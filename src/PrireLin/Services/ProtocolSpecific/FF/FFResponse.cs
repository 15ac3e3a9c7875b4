/*
 * Abstract base for FF responses addressed by an index and subindex, on top of the reference that
 * FFResponseBase keeps. Subclasses extend both ToString and the hash data by calling the base
 * version first.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.FF
{
    [Serializable]
    public abstract class FFResponse : FFResponseBase
    {
        #region Properties
        public readonly byte SubIndex;
        public readonly ushort Index;
        #endregion

        protected FFResponse(uint reference, ushort index, byte subIndex) : base(reference)
        {
            this.Index = index;
            this.SubIndex = subIndex;
        }

        public override String ToString()
        {
            // For example, index 5 and subindex 2 append " Index: 5 SubIndex: 2" to the base text.
            return base.ToString() + " Index: " + this.Index + " SubIndex: " + this.SubIndex;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            // SubIndex is added before Index, the reverse of the constructor's parameter order.
            customHashFields.Add(this.SubIndex);
            customHashFields.Add(this.Index);
        }
    }
}
