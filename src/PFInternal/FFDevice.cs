using System;
using System.Runtime.InteropServices;

namespace PFInternal {

//---------------------------------------------------------------------------
//  Description:
// The class is a device that is live on an interface: its node address,
// PD_Tag, device id and flags.
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("D2C6A9E1-4B7F-4A35-9E08-6F1B3D8C5A27")]
public class FFDevice : IDisposable {
	private HandleRef swigCPtr;
	protected bool swigCMemOwn;

	/// <summary>
	/// Wraps a native device. With cMemoryOwn set the wrapper deletes it on Dispose or finalization.
	/// </summary>
	internal FFDevice(IntPtr cPtr, bool cMemoryOwn)
	{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	~FFDevice() {
		Dispose();
	}

	public virtual void Dispose() {
		if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
			swigCMemOwn = false;
			PF_NifbDllPINVOKE.delete_FFDevice(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
		GC.SuppressFinalize(this);
	}

	public uint getAddress() {
		uint ret = PF_NifbDllPINVOKE.FFDevice_getAddress(swigCPtr);
		return ret;
	}

	public string getPdTag() {
		string ret = PF_NifbDllPINVOKE.FFDevice_getPdTag(swigCPtr);
		return ret;
	}

	public string getDeviceId() {
		string ret = PF_NifbDllPINVOKE.FFDevice_getDeviceId(swigCPtr);
		return ret;
	}

	public uint getDeviceFlags() {
		uint ret = PF_NifbDllPINVOKE.FFDevice_getDeviceFlags(swigCPtr);
		return ret;
	}

} /* End class FFDevice*/

}
