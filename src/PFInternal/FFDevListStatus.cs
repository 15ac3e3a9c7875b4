using System;
using System.Runtime.InteropServices;

namespace PFInternal {

//---------------------------------------------------------------------------
//  Description:
// The class is the result of updating an interface's live list: its revision
// number, which changes whenever the list does, and the error of the update.
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("5B8F2A17-3D4E-4C69-A0B1-7E2D9C6F4A58")]
public class FFDevListStatus : IDisposable {
	private HandleRef swigCPtr;
	protected bool swigCMemOwn;

	/// <summary>
	/// Wraps a native list status. With cMemoryOwn set the wrapper deletes it on Dispose or finalization.
	/// </summary>
	internal FFDevListStatus(IntPtr cPtr, bool cMemoryOwn)
	{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	~FFDevListStatus() {
		Dispose();
	}

	public virtual void Dispose() {
		if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
			swigCMemOwn = false;
			PF_NifbDllPINVOKE.delete_FFDevListStatus(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
		GC.SuppressFinalize(this);
	}

	public uint getRevNum() {
		uint ret = PF_NifbDllPINVOKE.FFDevListStatus_getRevNum(swigCPtr);
		return ret;
	}

	public FFError getError() {
		IntPtr cPtr = PF_NifbDllPINVOKE.FFDevListStatus_getError(swigCPtr);
		FFError ret = (cPtr == IntPtr.Zero) ? null : new FFError(cPtr, true);
		return ret;
	}

} /* End class FFDevListStatus*/

}
