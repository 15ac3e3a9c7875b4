/*
 * Exposes a segment's online session container under the name General for history export.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.Container.DmaSegment;

namespace Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport
{
	public class HistoryExportSegmentContainer: DataObjectContainerBase
	{
		public SegmentGeneralOnlineSessionContainer General;
	}
}
