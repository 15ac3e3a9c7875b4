using System;
using System.Runtime.InteropServices;

namespace PFInternal {

//---------------------------------------------------------------------------
//  Description:
// The class is a session with the NI-FBUS driver, created by Nifb_SessionFactory.
// It gives the interfaces (FF H1 links) of the installed interface cards.
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("3C0B7E52-8F61-4B0E-9A2D-5E4C1F7A9B31")]
public class FFSession : IDisposable {
	private HandleRef swigCPtr;
	protected bool swigCMemOwn;

	/// <summary>
	/// Wraps a native session. Nifb_SessionFactory.Create hands over ownership, so Dispose closes the native session.
	/// </summary>
	internal FFSession(IntPtr cPtr, bool cMemoryOwn)
	{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	~FFSession() {
		Dispose();
	}

	public virtual void Dispose() {
		if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
			swigCMemOwn = false;
			PF_NifbDllPINVOKE.delete_FFSession(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
		GC.SuppressFinalize(this);
	}

	public uint getNumIntf() {
		uint ret = PF_NifbDllPINVOKE.FFSession_getNumIntf(swigCPtr);
		return ret;
	}

	public FFInterface getInterface(uint index) {
		IntPtr cPtr = PF_NifbDllPINVOKE.FFSession_getInterface(swigCPtr, index);
		// The session keeps the native interface; it stays valid until the session is disposed.
		FFInterface ret = (cPtr == IntPtr.Zero) ? null : new FFInterface(cPtr, false);
		return ret;
	}

} /* End class FFSession*/

}
