using System;
using System.Runtime.InteropServices;

namespace PrireLin.Components.StandAloneHost.ActiveX
{
	#region ObjectSafetyOptions Enum

	/// <summary>
	/// Defines the safetyoptions enum.
	/// </summary>
		[Serializable()]
		[ComVisibleAttribute(true)]
	public enum ObjectSafetyOptions
	{
		/// <summary>
		/// INTERFACESAFE_FOR_UNTRUSTED_CALLER
		/// </summary>
		INTERFACESAFE_FOR_UNTRUSTED_CALLER  = 0x0001,
		/// <summary>
		/// INTERFACESAFE_FOR_UNTRUSTED_DATA
		/// </summary>
		INTERFACESAFE_FOR_UNTRUSTED_DATA    = 0x0002,
		/// <summary>
		/// INTERFACE_USES_DISPEX
		/// </summary>
		INTERFACE_USES_DISPEX               = 0x0004,
		/// <summary>
		/// INTERFACE_USES_SECURITY_MANAGER
		/// </summary>
		INTERFACE_USES_SECURITY_MANAGER     = 0x0008

	}

	#endregion
	
	/// <summary>
	/// Summary description for IObjectSafety.
	/// </summary>
	[
	ComImport(),
	Guid("cb5bdc81-93c1-11cf-8f20-00805f2cd064"),
	InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IObjectSafety
    {
		/// <summary>
		/// PreserveSig returns the COM result directly instead of turning failures into exceptions.
		/// </summary>
		[PreserveSig()]
		long GetInterfaceSafetyOptions(
			ref Guid riid,
			out Int32 supportedOptions,
			out Int32 enabledOptions);

		/// <summary>
		/// optionSetMask selects which ObjectSafetyOptions bits to change; enabledOptions gives
		/// their new values.
		/// </summary>
		[PreserveSig()]
		long SetInterfaceSafetyOptions(
			ref Guid riid, 
			Int32 optionSetMask, 
			Int32 enabledOptions);
    }
}
