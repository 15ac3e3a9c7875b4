using System;
using System.Runtime.InteropServices;

namespace PFInternal {

//---------------------------------------------------------------------------
//  Description:
// The class creates sessions with the NI-FBUS driver, one kind a session type.
//---------------------------------------------------------------------------
public class Nifb_SessionFactory {

	public enum SessionType {
		CONTROL
	}

	/// <summary>
	/// True when the driver of the session type is installed, so Create can open a session.
	/// </summary>
	public static bool DllAvailable(SessionType sessionType) {
		bool ret = PF_NifbDllPINVOKE.Nifb_SessionFactory_DllAvailable((int)sessionType);
		return ret;
	}

	/// <summary>
	/// Opens a session; null when the driver gives none. The caller owns the session and disposes it.
	/// </summary>
	public static FFSession Create(SessionType sessionType) {
		IntPtr cPtr = PF_NifbDllPINVOKE.Nifb_SessionFactory_Create((int)sessionType);
		FFSession ret = (cPtr == IntPtr.Zero) ? null : new FFSession(cPtr, true);
		return ret;
	}

} /* End class Nifb_SessionFactory*/

}
