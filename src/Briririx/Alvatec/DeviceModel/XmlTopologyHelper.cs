/*
 * Lists the outcomes of a topology comparison, including error and no topology.
 */
namespace Briririx.Alvatec.DeviceModel
{
	public class XmlTopologyHelper
	{
		public enum CompareEnum
		{
			Error,
			NoTopologyAvailable,
			Equal,
			Different
		}
	}
}
