using System;
using System.Collections;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// This class represents a write response message from the external communication device in the 
    /// Profinet application.
    /// </summary>
    [Serializable]
    public sealed class ProfinetWriteResponse : ProfinetResponse
    {
        /// <summary>
        /// A write reply carries nothing beyond its request.
        /// </summary>
        public ProfinetWriteResponse(ProfinetRequest relatedRequest)
            : base(relatedRequest)
        {
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            // The type is added so a write reply does not hash like another reply to the same
            // request with no extra fields.
            customHashFields.Add(typeof(ProfinetWriteResponse));
        }
    }
}
