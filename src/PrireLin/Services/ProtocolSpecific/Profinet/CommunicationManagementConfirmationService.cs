/*
 * Models the parameters for opening a Profinet communication: a request with station name,
 * manufacturer and device type identifiers, local index, system tag and an optional IP address,
 * and a response holding the request it answers plus an optional error description. Each type adds
 * its own fields to the hash data after the base class has added its fields.
 */
using System;

namespace PrireLin.Services.ProtocolSpecific.Profinet {
    [Serializable]
    public sealed class ProfinetOpenResponseParameters : BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenResponseParameters {

        public readonly ProfinetOpenRequestParameters RelatedOpenRequest;
        public readonly string ErrorDescription;

        /// <summary>
        /// Neither argument is checked. If profinetOpen is null, ToString prints nothing after the
        /// label.
        /// </summary>
        public ProfinetOpenResponseParameters(ProfinetOpenRequestParameters profinetOpen, string errorDescription = null) {
            RelatedOpenRequest = profinetOpen;
            ErrorDescription = errorDescription;
        }


        public override string ToString() {
            return "ProfinetOpenResponseParameters: Related open: " + RelatedOpenRequest;
        }

        /// <summary>
        /// ErrorDescription is not added here. Two responses to the same request that differ only
        /// in error text therefore contribute identical hash fields.
        /// </summary>
        protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(RelatedOpenRequest);
        }
    }

    [Serializable]
    public sealed class ProfinetOpenRequestParameters : BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters {
        public readonly string NameOfStation;
        public readonly UInt16 ManufacturerId;
        public readonly UInt16 DeviceTypeId;
        public readonly UInt16 LocalIndex;
        public readonly System.Net.IPAddress IpAddress;
        public readonly string SystemTag;

        /// <summary>
        /// The channel goes to the base constructor before these fields are set. When ip is
        /// omitted, IpAddress stays null.
        /// </summary>
        public ProfinetOpenRequestParameters(string channel, string nameOfStattion, UInt16 manufacturerId, UInt16 deviceTypeId, UInt16 localIndex, string systemTag, System.Net.IPAddress ip = null)
            : base(channel) {
            this.NameOfStation = nameOfStattion;
            this.ManufacturerId = manufacturerId;
            this.DeviceTypeId = deviceTypeId;
            this.LocalIndex = localIndex;
            this.SystemTag = systemTag;
            IpAddress = ip;
        }

        public override string ToString() {
            return "ProfinetOpenRequestParameters: NameOfStation: " + NameOfStation;
        }

        /// <summary>
        /// IpAddress is not among the hash fields, so requests that differ only in address hash
        /// alike.
        /// </summary>
        protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            customHashFields.Add(NameOfStation);
            customHashFields.Add(ManufacturerId);
            customHashFields.Add(DeviceTypeId);
            customHashFields.Add(LocalIndex);
            customHashFields.Add(SystemTag);
        }
    }
}
