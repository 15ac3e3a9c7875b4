/*
 * Managed wrapper around one native alert object, reached through a HandleRef. Every getter passes
 * the stored pointer to a PF_NifbDllPINVOKE entry point and returns its result unchanged. The
 * ownership flag decides whether Dispose or the finalizer deletes the native object.
 */
namespace PFInternal {
using System;
using System.Runtime.InteropServices;

//---------------------------------------------------------------------------
//  Description:
// This document contain the class definition and its methods.
// The class holds a single alert received from a device.
// It identifies the source of an alert and is created by the function
// "getAlert()" in FFAlertReceiver class.
//---------------------------------------------------------------------------

[ClassInterface(ClassInterfaceType.AutoDual), Guid("6A9917C3-0FAD-403f-ABC7-73FB3686F4B8")]
public class FFAlert : IDisposable{
	private HandleRef swigCPtr;
	/// <summary>
	/// True when this wrapper must delete the native alert; it is cleared before the delete call,
	/// so a second Dispose, such as one from the finalizer, deletes nothing.
	/// </summary>
	protected bool swigCMemOwn;
	
	internal FFAlert(IntPtr cPtr, bool cMemoryOwn)
	{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}
	
	/// <summary>
	/// A null wrapper maps to a zero handle, which is what native calls then receive for it.
	/// </summary>
	internal static HandleRef getCPtr(FFAlert obj) {
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}
	
	/// <summary>
	/// Frees owned native memory when the caller never calls Dispose.
	/// </summary>
	~FFAlert() {
		Dispose();
	}
	
	public virtual void Dispose() {
		if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
			swigCMemOwn = false;
			PF_NifbDllPINVOKE.delete_FFAlert(swigCPtr);
		}
		// The handle is zeroed even when it was not owned, so later getters pass a null pointer to
		// native code, and SuppressFinalize keeps the finalizer from repeating this.
		swigCPtr = new HandleRef(null, IntPtr.Zero);
		GC.SuppressFinalize(this);
	}
	
	public virtual string getAlertType() {
		string ret = PF_NifbDllPINVOKE.FFAlert_getAlertType(swigCPtr);
		return ret;
	}
	
	public virtual string getDeviceTag() {
		string ret = PF_NifbDllPINVOKE.FFAlert_getDeviceTag(swigCPtr);
		return ret;
	}
	
	public virtual string getBlockTag() {
		string ret = PF_NifbDllPINVOKE.FFAlert_getBlockTag(swigCPtr);
		return ret;
	}
	
	public virtual string getName() {
		string ret = PF_NifbDllPINVOKE.FFAlert_getName(swigCPtr);
		return ret;
	}
	
	public virtual uint getAlertKey() {
		uint ret = PF_NifbDllPINVOKE.FFAlert_getAlertKey(swigCPtr);
		return ret;
	}
	
	public virtual string getStandartType() {
		string ret = PF_NifbDllPINVOKE.FFAlert_getStandartType(swigCPtr);
		return ret;
	}
	
	public virtual uint getMfrType() {
		uint ret = PF_NifbDllPINVOKE.FFAlert_getMfrType(swigCPtr);
		return ret;
	}
	
	public virtual string getMessageType() {
		string ret = PF_NifbDllPINVOKE.FFAlert_getMessageType(swigCPtr);
		return ret;
	}
	
	public virtual uint getPriority() {
		uint ret = PF_NifbDllPINVOKE.FFAlert_getPriority(swigCPtr);
		return ret;
	}
	
	public virtual string getTimeStamp() {
		string ret = PF_NifbDllPINVOKE.FFAlert_getTimeStamp(swigCPtr);
		return ret;
	}

    public virtual uint getSubCode()
    {
        uint ret = PF_NifbDllPINVOKE.FFAlert_getSubCode(swigCPtr);
        return ret;
    }

    public virtual uint getUnitIndex()
    {
        uint ret = PF_NifbDllPINVOKE.FFAlert_getUnitIndex(swigCPtr);
        return ret;
    }
	
	public virtual float getFloatAlarmData() {
		float ret = PF_NifbDllPINVOKE.FFAlert_getFloatAlarmData(swigCPtr);
		return ret;
	}
	
	public virtual uint getDiscreteAlarmData() {
		uint ret = PF_NifbDllPINVOKE.FFAlert_getDiscreteAlarmData(swigCPtr);
		return ret;
	}
	
	public virtual uint getRelativeIndexAlarmData() {
		uint ret = PF_NifbDllPINVOKE.FFAlert_getRelativeIndexAlarmData(swigCPtr);
		return ret;
	}
	
	/// <summary>
	/// The FFError owns its native object, so disposing it frees that object; a zero pointer from
	/// native code yields null.
	/// </summary>
	public virtual FFError acknowledge() {
		IntPtr cPtr = PF_NifbDllPINVOKE.FFAlert_acknowledge(swigCPtr);
		FFError ret = (cPtr == IntPtr.Zero) ? null : new FFError(cPtr, true);
		return ret;
	}
	
	public virtual string to_s() {
		string ret = PF_NifbDllPINVOKE.FFAlert_to_s(swigCPtr);
		return ret;
	}
} /* End class FFAlert*/

}
