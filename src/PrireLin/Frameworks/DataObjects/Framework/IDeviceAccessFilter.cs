using System.Collections;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Named by DeviceParameterAttribute.DeviceAccessFilter: completes a data object's device parameter
	/// name from its communication context, and filters the context passed on for the device access.
	/// </summary>
	public interface IDeviceAccessFilter
	{
		IDictionary FilterContext(IDataObjectBase dataObject, IDictionary context);

		string FilterDeviceParameterName(IDataObjectBase dataObject, string deviceParameterName, IDictionary context);
	}
}
