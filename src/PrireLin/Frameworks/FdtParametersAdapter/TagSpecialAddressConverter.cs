using System;
using System.Globalization;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Extensions.Fdt.Helper;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// Parameters adapter of a device with a bus address: besides the DTM's tag the DtmDevice node
    /// carries the device's address (busAddress, written with the derived class's format string,
    /// e.g. "{0:000}"), and the DTM's own exported variables. What the address means (a real bus
    /// address or a special number) the derived class decides.
    /// </summary>
    public abstract class TagSpecialAddressConverter : DummyUserDefinedBusConverter
    {
        public const string BusAddressAttribute = "busAddress";

        protected TagSpecialAddressConverter(IModuleDataset dataset)
            : base(dataset)
        {
        }

        protected abstract string GetAddressFormatString();

        protected abstract U32Value GetSlaveAddress();

        protected abstract void SetSlaveAddress(uint address);

        /// <summary>
        /// Appends the DTM's own variables to the DtmDevice node; a device without any has none.
        /// </summary>
        protected virtual void AppendExportedVariables(XmlElement dtmDeviceNode)
        {
        }

        public override void GetParameters(XmlDocument doc, XmlElement dtmDeviceNode, out string tag)
        {
            base.GetParameters(doc, dtmDeviceNode, out tag);
            dtmDeviceNode.SetAttribute(BusAddressAttribute, String.Format(CultureInfo.InvariantCulture, GetAddressFormatString(), GetSlaveAddress().Value));
            AppendExportedVariables(dtmDeviceNode);
        }

        public override CoDIAException SetParameters(XmlDocument doc, string tag)
        {
            FdtXmlDocument fdtDoc = doc as FdtXmlDocument;
            if (fdtDoc == null && doc != null && doc.DocumentElement != null)
                fdtDoc = new FdtXmlDocument(doc.OuterXml, doc.DocumentElement.NamespaceURI);
            return SetParameters(fdtDoc, tag);
        }

        /// <summary>
        /// Takes the tag, the address of the document's DtmDevice node (where it has one that
        /// reads as a number) and the exported variables into the dataset.
        /// </summary>
        public virtual CoDIAException SetParameters(FdtXmlDocument doc, string tag)
        {
            CoDIAException result = base.SetParameters(doc, tag);
            XmlElement dtmDevice = doc == null ? null : DtmParameters.FindDtmDevice(doc);
            uint address;
            if (dtmDevice != null && UInt32.TryParse(dtmDevice.GetAttribute(BusAddressAttribute), NumberStyles.None, CultureInfo.InvariantCulture, out address))
                SetSlaveAddress(address);
            return result;
        }
    }
}
