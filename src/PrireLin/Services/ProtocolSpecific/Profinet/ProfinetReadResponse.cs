/*
 * Holds the payload returned for a Profinet read, tied to its request through the base class.
 * Every data byte appears in both the string form and the hash data.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// This class represents a read response message from the external communication device in the 
    /// Profinet application.
    /// </summary>
    [Serializable]
    public sealed class ProfinetReadResponse : ProfinetResponse
    {
        public readonly byte[] Data;

        public ProfinetReadResponse(ProfinetRequest relatedRequest, byte[] data)
            : base(relatedRequest)
        {
            // Null data is rejected; the array is stored by reference, not copied.
            DbC.RequireParameterNotNull(this, data);
            Data = data;
        }

        public override string ToString()
        {
            return base.ToString() +
                " DataLength: " + Data.Length +
                " Data: " + StringUtils.ArrayToStringBuilder(Data);
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            
            // Each byte is added as a separate hash field, so the content rather than the array
            // instance counts.
            customHashFields.AddRange(Data);
        }
    }
}
