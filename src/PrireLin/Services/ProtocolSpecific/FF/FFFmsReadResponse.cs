/*
 * FF read response that carries the raw bytes read at an index and subindex. The byte array must
 * not be null, and its bytes are added to the hash data one by one.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;


namespace PrireLin.Services.ProtocolSpecific.FF
{
    [Serializable]
    public class FFFmsReadResponse : FFResponse
    {
        #region Properties
        public readonly Byte[] Data;
        #endregion

        public FFFmsReadResponse(uint reference, ushort index, byte subIndex, byte[] data) : base(reference, index, subIndex)
        {
            // This check lets ToString read Data.Length without its own null guard.
            DbC.RequireParameterNotNull(this, data);

            this.Data = data;
        }

        public override String ToString()
        {
            return base.ToString() + " DataLength: " + this.Data.Length;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            // AddRange adds each byte as its own entry, so a three-byte read adds three fields
            // after the base fields.
            customHashFields.AddRange(Data);
        }
    }
}
