using System;
using System.Collections;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>
    /// Request to close a PROFIBUS channel to the device at the address, for the access type.
    /// </summary>
    [Serializable]
    public class ProfibusCloseRequestParameters : CloseRequestParameters
    {
        /// <summary>
        /// Type of Profibus access; 0x01 for DPV1, 0x05 for HART over Profibus.
        /// </summary>
        public readonly Byte Api;

        /// <summary>
        /// Address of the device on the Profibus network.
        /// </summary>
        public readonly Byte Address;

        public ProfibusCloseRequestParameters(Byte api, Byte address)
        {
            Api = api;
            Address = address;
        }

        public override string ToString()
        {
            return base.ToString() + ": Api: " + Api + " Address: " + Address;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(Api);
            customHashFields.Add(Address);
        }
    }
}
