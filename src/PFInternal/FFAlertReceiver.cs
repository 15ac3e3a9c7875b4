using System;
using System.Runtime.InteropServices;

namespace PFInternal {

//---------------------------------------------------------------------------
//  Description:
// This document contain the class definition and its methods.
// The class is a queue used by the application program to receive
// FF alerts. The application can call alertPending() to determine
// if there is any alert in the alert queue before calling "getAlert".
//---------------------------------------------------------------------------
/* Class FFAlertReceiver
 * Wrapper for C++ FFAlertReceiver
 */
using System.Runtime.InteropServices;

/// <summary>
/// Managed handle to a native alert queue. Disposal follows the same ownership rule as FFAlert.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual), Guid("7AF40E36-1D6E-4416-80F2-04C86720433E")]
public class FFAlertReceiver : IDisposable{
	private HandleRef swigCPtr;
	protected bool swigCMemOwn;
	
	internal FFAlertReceiver(IntPtr cPtr, bool cMemoryOwn)
	{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}
	
	internal static HandleRef getCPtr(FFAlertReceiver obj) {
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}
	
	~FFAlertReceiver() {
		Dispose();
	}
	
	public virtual void Dispose() {
		if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
			swigCMemOwn = false;
			PF_NifbDllPINVOKE.delete_FFAlertReceiver(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
		GC.SuppressFinalize(this);
	}
	
	public virtual bool alertPending() {
		bool ret = PF_NifbDllPINVOKE.FFAlertReceiver_alertPending(swigCPtr);
		return ret;
	}
	
	public virtual uint getAlertCount() {
		uint ret = PF_NifbDllPINVOKE.FFAlertReceiver_getAlertCount(swigCPtr);
		return ret;
	}
	
	/// <summary>
	/// Returns null when the native call gives no alert. Each returned FFAlert owns its native
	/// object, so dispose it once read rather than waiting for the finalizer.
	/// </summary>
	public virtual FFAlert getAlert() {
		IntPtr cPtr = PF_NifbDllPINVOKE.FFAlertReceiver_getAlert(swigCPtr);
		FFAlert ret = (cPtr == IntPtr.Zero) ? null : new FFAlert(cPtr, true);
		return ret;
	}
	
	/// <summary>
	/// Same null and ownership rule as getAlert.
	/// </summary>
	public virtual FFAlert getAndAckAlert() {
		IntPtr cPtr = PF_NifbDllPINVOKE.FFAlertReceiver_getAndAckAlert(swigCPtr);
		FFAlert ret = (cPtr == IntPtr.Zero) ? null : new FFAlert(cPtr, true);
		return ret;
	}
	
	public virtual void flushAlertQueue() {
		PF_NifbDllPINVOKE.FFAlertReceiver_flushAlertQueue(swigCPtr);
	}
	
	public virtual void flushAlertQueueAndAck() {
		PF_NifbDllPINVOKE.FFAlertReceiver_flushAlertQueueAndAck(swigCPtr);
	}
} /* End class FFAlertReceiver*/

}
