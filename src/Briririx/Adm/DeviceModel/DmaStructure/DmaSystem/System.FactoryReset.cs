/*
 * Groups six U16 device parameters in one container, each declared with no constraints and as
 * writable to the device.
 */
namespace Briririx.Adm.DeviceModel.DmaStructure.DmaSystem
{
	#region Used namespaces

	using PrireLin.Frameworks.DataObjects;

	#endregion //Used namespaces

	// ###################################################################################
	// #### Container SystemResetToFactoryDefaults 
	// ###################################################################################
	public class SystemResetToFactoryDefaultsContainer : DataObjectContainerBase
	{
		#region Fields

		/// <summary>
		/// Every field here carries the same two attributes, and a new field needs both to behave
		/// like its neighbours as an unconstrained, device-writable parameter.
		/// </summary>
		[NoConstraintsAttribute()]
		[DeviceParameterWritableAttribute()]
		public U16DataObject C_DIAG_PASSWORD_1;

		[NoConstraintsAttribute()]
		[DeviceParameterWritableAttribute()]
		public U16DataObject C_DIAG_PASSWORD_2;

		[NoConstraintsAttribute()]
		[DeviceParameterWritableAttribute()]
		public U16DataObject C_DIAG_DEFAULT_CONFIG;

		[NoConstraintsAttribute()]
		[DeviceParameterWritableAttribute()]
		public U16DataObject C_DIAG_CLEAR_HISTORY;

		[NoConstraintsAttribute()]
		[DeviceParameterWritableAttribute()]
		public U16DataObject C_DIAG_CLEAR_RAW_DATA;

		/// <summary>
		/// Declared the same way as the five C_DIAG fields above it.
		/// </summary>
		[NoConstraintsAttribute()]
		[DeviceParameterWritableAttribute()]
		public U16DataObject C_RESET_CMD;
		#endregion
	}
}
