/*
 * Adds two boolean settings on top of the offline system container it extends, both marked
 * online-persistent and given a constant default of true by their attributes.
 */
using System.Xml.Serialization;
using System.ComponentModel;

using Briririx.Services.History;

using PrireLin;
using PrireLin.Frameworks.DataObjects;

using Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
	public class SystemGeneralOnlineContainerBase : SystemGeneralOfflineContainer
	{
		#region Commissioning

		[NoConstraints, OnlinePersistent, ConstantBooleanDefault(true)]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject CommissionedCheckEnabled;
		#endregion

        #region FirmwareUpdate

		/// <summary>
		/// Carries the same three attributes as CommissionedCheckEnabled, listed in a different
		/// order.
		/// </summary>
		[ConstantBooleanDefault(true), OnlinePersistent, NoConstraints]
		public BooleanDataObject FirmwareUpdateCheckEnabled;
		#endregion
	}
}
