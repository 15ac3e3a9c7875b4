/*
 * Session-only variant of the offline board container that adds a D_EXT_BOARD_TYPE parameter whose
 * session management target is C_EXT_BOARD_TYPE.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.Container;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
	[SessionOnlyContainer]
	public class BoardOfflineSessionContainer : BoardOfflineContainer
	{
		#region Management
		#region Board Information
		[ProcessClassAttributes, SessionManagementBaseTarget("C_EXT_BOARD_TYPE")]
		public ParameterTemplates.System.C_EXT_BOARD_TYPE D_EXT_BOARD_TYPE;
		#endregion Board Information
		#endregion Management
	}
}
