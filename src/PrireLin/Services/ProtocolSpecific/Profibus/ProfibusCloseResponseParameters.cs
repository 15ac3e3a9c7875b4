/*
 * Close-response parameters for Profibus that carry the API number, the station address and a
 * three-byte error code. They can be built directly or from the matching close request.
 */
using System;
using System.Collections;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    [Serializable]
    public class ProfibusCloseResponseParameters : CloseResponseParameters
    {
        /// <summary>
        /// A null error code becomes three zero bytes, so ErrorCode is never null afterwards. A
        /// non-null array is stored by reference, not copied.
        /// </summary>
        private ProfibusCloseResponseParameters(Byte api, Byte address, Byte[] errorCode) : base()
        {
            Api = api;
            Address = address;
            if(errorCode != null) 
            {
                ErrorCode = errorCode;
            }
            else
            {
                ErrorCode = new byte[3];
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ProfibusCloseResponseParameters(Byte api, Byte address) : this(api, address, new byte[3])
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ProfibusCloseResponseParameters(ProfibusCloseRequestParameters closeRequest) : this(closeRequest.Api, closeRequest.Address, new byte[3])
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ProfibusCloseResponseParameters(ProfibusCloseRequestParameters closeRequest, byte[] errorCode) : this(closeRequest.Api, closeRequest.Address, errorCode)
        {
        }
        
        public readonly Byte Api;
        public readonly Byte Address;
        /// <summary>
        /// Holds three zero bytes unless a caller passes its own array through the request-based
        /// constructor.
        /// </summary>
        public readonly Byte[] ErrorCode;

        public override string ToString()
        {
            // The error bytes are rendered through ProfibusErrorResponse.DecodeErrorCode rather
            // than printed raw.
            return base.ToString() + ": Api: " + Api + " Address: " + Address + " ErrorCode: " + ProfibusErrorResponse.DecodeErrorCode(ErrorCode);
        }
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(Api);
            customHashFields.Add(Address);
            // AddRange adds each error byte as a separate entry, so every byte takes part in the
            // hash data on its own.
            customHashFields.AddRange(ErrorCode);
        }
    }
}
