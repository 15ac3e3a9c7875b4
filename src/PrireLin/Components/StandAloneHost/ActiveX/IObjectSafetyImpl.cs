/*
 * Answers COM object-safety queries for any interface id by reporting the untrusted-caller and
 * untrusted-data flags as both supported and enabled.
 */
using System;
using System.Runtime.InteropServices;

namespace PrireLin.Components.StandAloneHost.ActiveX
{
	public class IObjectSafetyImpl : IObjectSafety
	{
		const long S_OK = 0;
		private const ObjectSafetyOptions m_options = ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_CALLER | ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_DATA;
		
		public long GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
		{
			pdwSupportedOptions = (int)m_options;
			pdwEnabledOptions = (int)m_options;
			return S_OK;
		}

		/// <summary>
		/// Ignores the mask and the requested options and reports S_OK, so the values returned by
		/// GetInterfaceSafetyOptions stay the same whatever is requested.
		/// </summary>
		public long SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
		{
			return S_OK;
		}
	}
}
