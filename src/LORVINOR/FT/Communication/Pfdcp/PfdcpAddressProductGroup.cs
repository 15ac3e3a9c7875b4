using System.Text;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Addresses every device of the given product groups (sent as one ';' separated list, the
	/// form devices report their "ProductGroup" in).
	/// </summary>
	public class PfdcpAddressProductGroup : PfdcpAddress
	{
		public PfdcpAddressProductGroup(string[] productGroups)
		{
			this.ProductGroups = productGroups;
		}

		public string[] ProductGroups { get; private set; }

		public override PfdcpAddressType AddressType
		{
			get { return PfdcpAddressType.ProductGroup; }
		}

		protected override byte[] GetAddressBytes()
		{
			return Encoding.UTF8.GetBytes(string.Join(";", this.ProductGroups));
		}
	}
}
