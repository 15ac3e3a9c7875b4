/*
 * Data-object container exposing one attributed field, C_FIELDBUS_TYPE, typed by the statically
 * imported parameter template of that name.
 */
using PrireLin.Frameworks.DataObjects;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;

namespace Briririx.Fdh1.DeviceModel.Structure
{
	public class ManagementOfflineContainer : DataObjectContainerBase
	{
		[ProcessClassAttributes]
		public C_FIELDBUS_TYPE C_FIELDBUS_TYPE;
	}
}
