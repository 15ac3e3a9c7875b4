using System;
using System.Runtime.InteropServices;



//---------------------------------------------------------------------------
//  Description:
// This document contain the class definition and its methods.
// The class is to identify errors.
//---------------------------------------------------------------------------
namespace PFInternal {
using System.Runtime.InteropServices;

// ClassInterfaceType used so functions and properties appear in ITypeInfo
// Guid used so type lists appear as one specific type instead of multiple .NET defined interfaces
[ClassInterface(ClassInterfaceType.AutoDual), Guid("8002465D-5A92-4552-8D5F-8DA1CAD4B1BB")]
public class FFError : IDisposable {
	private HandleRef swigCPtr;
	protected bool swigCMemOwn;
	
	internal FFError(IntPtr cPtr, bool cMemoryOwn)
	{
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}
	
	/// <summary>
	/// A null wrapper maps to a zero handle.
	/// </summary>
	internal static HandleRef getCPtr(FFError obj) {
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}
	
	~FFError() {
		Dispose();
	}
	
	/// <summary>
	/// Clearing swigCMemOwn first makes a second call skip the native delete.
	/// </summary>
	public virtual void Dispose() {
		if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
			swigCMemOwn = false;
			PF_NifbDllPINVOKE.delete_FFError(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
		GC.SuppressFinalize(this);
	}
	
	/// <summary>
	/// Builds a native error from a number. The wrapper owns it and deletes it on Dispose or
	/// finalization.
	/// </summary>
	public FFError(uint e) : this(PF_NifbDllPINVOKE.new_FFError(e), true) {
	}
	
	public string getString() {
		string ret = PF_NifbDllPINVOKE.FFError_getString(swigCPtr);
		return ret;
	}
	
	public uint getNum() {
		uint ret = PF_NifbDllPINVOKE.FFError_getNum(swigCPtr);
		return ret;
	}
	
	public string to_s() {
		string ret = PF_NifbDllPINVOKE.FFError_to_s(swigCPtr);
		return ret;
	}

} /* End class FFError*/

}
