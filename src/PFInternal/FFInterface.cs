using System;
using System.Runtime.InteropServices;

namespace PFInternal {

//---------------------------------------------------------------------------
//  Description:
// The class is an interface (FF H1 link) of a session. It lists the devices
// that are live on the link, each identified by its address and PD_Tag.
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("A4E3D1B8-6C2F-4E57-8B90-1D7F3C5A2E64")]
public class FFInterface : IDisposable {
	private HandleRef swigCPtr;
	protected bool swigCMemOwn;

	/// <summary>
	/// Wraps a native interface. The session owns the native object, so the wrapper never deletes it.
	/// </summary>
	internal FFInterface(IntPtr cPtr, bool cMemoryOwn)
	{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	~FFInterface() {
		Dispose();
	}

	public virtual void Dispose() {
		// The native interface belongs to its session, which deletes it.
		swigCMemOwn = false;
		swigCPtr = new HandleRef(null, IntPtr.Zero);
		GC.SuppressFinalize(this);
	}

	public void open() {
		PF_NifbDllPINVOKE.FFInterface_open(swigCPtr);
	}

	public string getInterfaceName() {
		string ret = PF_NifbDllPINVOKE.FFInterface_getInterfaceName(swigCPtr);
		return ret;
	}

	public string getDeviceId() {
		string ret = PF_NifbDllPINVOKE.FFInterface_getDeviceId(swigCPtr);
		return ret;
	}

	public FFDevListStatus updateDevices() {
		IntPtr cPtr = PF_NifbDllPINVOKE.FFInterface_updateDevices(swigCPtr);
		// Reads the live list anew; getNumDevices and getDevice then give its devices.
		FFDevListStatus ret = (cPtr == IntPtr.Zero) ? null : new FFDevListStatus(cPtr, true);
		return ret;
	}

	public uint getNumDevices() {
		uint ret = PF_NifbDllPINVOKE.FFInterface_getNumDevices(swigCPtr);
		return ret;
	}

	public FFDevice getDevice(uint index) {
		IntPtr cPtr = PF_NifbDllPINVOKE.FFInterface_getDevice(swigCPtr, index);
		FFDevice ret = (cPtr == IntPtr.Zero) ? null : new FFDevice(cPtr, true);
		return ret;
	}

} /* End class FFInterface*/

}
