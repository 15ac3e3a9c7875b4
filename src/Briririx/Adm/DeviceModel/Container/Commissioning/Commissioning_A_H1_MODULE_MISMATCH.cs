/*
 * Session-only container that holds a single alarm configuration record for commissioning.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	[SessionOnlyContainer]
	public class Commissioning_A_H1_MODULE_MISMATCH:DataObjectContainerBase
	{
		public AlarmHoldingNoWarningOfflineRecordDataObject AlarmConfig;
	}
}
