/*
 * Moves an FF node address and physical device tag between the adapter's shadow dataset and an XML
 * parameter document. The constructor takes the element and attribute names from the device
 * management document. GetParameters writes the shadow values under a device node, and
 * SetParameters reads them back.
 */
using System.Globalization;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.ZenraFen.FdtAdapter
{
	/// <summary>
	/// Parameters adapter of an FF H1 device: the DTM's tag is the physical device tag, and the node
	/// address and tag stand in the DtmDevice node of the frame's parameter document in the element
	/// the device management description (H1Management.xml, DeviceAddress) names.
	/// </summary>
	public class FFConverter : IParametersAdapter
	{
		private readonly IModuleDataset _dataset;
		private readonly string _element;
		private readonly string _addressAttribute;
		private readonly string _pdTagAttribute;

		public FFConverter(IModuleDataset dataset, XmlDocument h1Management)
		{
			DbC.RequireParameterNotNull(this, dataset);
			XmlElement deviceAddress = h1Management.SelectSingleNode("/H1Management/DeviceAddress") as XmlElement;
			DbC.Require(this, deviceAddress != null, "H1Management without DeviceAddress");
			_dataset = dataset;
			// These are names, not values: they say which element and attributes carry the address
			// and tag.
			_element = deviceAddress.GetAttribute("element");
			_addressAttribute = deviceAddress.GetAttribute("address");
			_pdTagAttribute = deviceAddress.GetAttribute("pdTag");
		}

		private FFShadowDataset Shadow
		{
			// A hard cast, so any other container type throws InvalidCastException.
			get { return (FFShadowDataset)_dataset.DataObjectContainer; }
		}

		public void GetParameters(XmlDocument doc, XmlElement dtmDeviceNode, out string tag)
		{
			tag = Shadow.PDTag.Value;
			dtmDeviceNode.SetAttribute("tag", tag);
			// The new element shares the device node's namespace.
			XmlElement address = doc.CreateElement(_element, dtmDeviceNode.NamespaceURI);
			address.SetAttribute(_addressAttribute, Shadow.Address.Value.ToString(CultureInfo.InvariantCulture));
			address.SetAttribute(_pdTagAttribute, tag);
			dtmDeviceNode.AppendChild(address);
		}

		public CoDIAException SetParameters(XmlDocument doc, string tag)
		{
			Shadow.PDTag.Value = tag;
			// The tag is stored first, so it stays set even if an address fails. Every matching
			// element is visited, so the last valid address wins.
			foreach (XmlNode node in doc.GetElementsByTagName(_element))
			{
				XmlElement address = (XmlElement)node;
				byte value;
				if (address.HasAttribute(_addressAttribute))
				{
					// Only 0 to 255 parse, so "300" returns an error at once.
					if (!byte.TryParse(address.GetAttribute(_addressAttribute), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
						return new CoDIAException("Invalid FF node address: " + address.GetAttribute(_addressAttribute));
					Shadow.Address.Value = value;
				}
			}
			return CoDIAException.Success;
		}
	}
}
