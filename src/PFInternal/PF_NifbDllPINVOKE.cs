/*
 * Maps each managed method to an exported function of PF_NifbDll through its EntryPoint name.
 * Calls on a native object take that object as a HandleRef first argument. Calls that yield a
 * native object return an IntPtr; the wrapper classes turn a zero pointer into null and any other
 * pointer into a new wrapper that owns the object or not. delete_FFSession, delete_FFDevListStatus
 * and delete_FFDevice are called from their wrappers' Dispose, which also runs from the finalizer,
 * and only while the wrapper still owns its object. SWIGPendingException holds one exception slot
 * per thread.
 */
using System;
using System.Runtime.InteropServices;

namespace PFInternal {

/// <summary>
/// The native entry points of the NI-FBUS wrapper DLL (PF_NifbDll) that the wrapper classes of
/// this namespace call, one a native class member, named CSharp_&lt;class&gt;_&lt;member&gt;.
/// </summary>
class PF_NifbDllPINVOKE {

  /// <summary>
  /// An exception that a native call leaves for the managed caller to throw once the call has
  /// returned (an index out of range of a native vector); one a thread. None is pending unless the
  /// native side sets one.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so an exception pending on one thread never
    /// surfaces in another thread's call, and every thread starts with null.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException;

    /// <summary>
    /// True while an exception set for the current thread has not yet been taken by Retrieve.
    /// </summary>
    public static bool Pending {
      get {
        return pendingException != null;
      }
    }

    /// <summary>
    /// Hands out the pending exception and clears the slot, so each exception is returned once; the
    /// result is null when none is pending.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }

  /// <summary>
  /// The session type goes over as the enum's int value, so SessionType has to match the native
  /// numbering; CONTROL is 0. The bool result uses the default marshaling of a 4-byte Win32 BOOL,
  /// where any nonzero value means true.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_Nifb_SessionFactory_DllAvailable")]
  public static extern bool Nifb_SessionFactory_DllAvailable(int jarg1);

  /// <summary>
  /// Nifb_SessionFactory.Create turns a zero result into null and wraps any other result as an
  /// owning FFSession, which later frees it through delete_FFSession.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_Nifb_SessionFactory_Create")]
  public static extern IntPtr Nifb_SessionFactory_Create(int jarg1);

  /// <summary>
  /// Passing a HandleRef instead of an IntPtr keeps the wrapper reachable until the native call
  /// returns, so its finalizer cannot delete the object during the call.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFSession_getNumIntf")]
  public static extern uint FFSession_getNumIntf(HandleRef jarg1);

  /// <summary>
  /// FFSession.getInterface wraps the result with cMemoryOwn false, so the interface's wrapper
  /// never frees it.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFSession_getInterface")]
  public static extern IntPtr FFSession_getInterface(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// FFSession.Dispose clears swigCMemOwn before this call, so a second Dispose cannot call it
  /// again.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_delete_FFSession")]
  public static extern void delete_FFSession(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFInterface_open")]
  public static extern void FFInterface_open(HandleRef jarg1);

  /// <summary>
  /// For a string result the marshaler copies the returned char* as ANSI text and frees the native
  /// buffer with CoTaskMemFree, so the DLL has to allocate returned strings with CoTaskMemAlloc;
  /// the same holds for every string entry below.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFInterface_getInterfaceName")]
  public static extern string FFInterface_getInterfaceName(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFInterface_getDeviceId")]
  public static extern string FFInterface_getDeviceId(HandleRef jarg1);

  /// <summary>
  /// FFInterface.updateDevices wraps a nonzero result as an owning FFDevListStatus, which is later
  /// freed through delete_FFDevListStatus.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFInterface_updateDevices")]
  public static extern IntPtr FFInterface_updateDevices(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFInterface_getNumDevices")]
  public static extern uint FFInterface_getNumDevices(HandleRef jarg1);

  /// <summary>
  /// FFInterface.getDevice wraps every nonzero result as an owning FFDevice, so each call gives an
  /// object of its own that is freed through delete_FFDevice.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFInterface_getDevice")]
  public static extern IntPtr FFInterface_getDevice(HandleRef jarg1, uint jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFDevListStatus_getRevNum")]
  public static extern uint FFDevListStatus_getRevNum(HandleRef jarg1);

  /// <summary>
  /// FFDevListStatus.getError wraps a nonzero pointer with cMemoryOwn true.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFDevListStatus_getError")]
  public static extern IntPtr FFDevListStatus_getError(HandleRef jarg1);

  /// <summary>
  /// Called from FFDevListStatus.Dispose while the wrapper owns the status.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_delete_FFDevListStatus")]
  public static extern void delete_FFDevListStatus(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFDevice_getAddress")]
  public static extern uint FFDevice_getAddress(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFDevice_getPdTag")]
  public static extern string FFDevice_getPdTag(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFDevice_getDeviceId")]
  public static extern string FFDevice_getDeviceId(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFDevice_getDeviceFlags")]
  public static extern uint FFDevice_getDeviceFlags(HandleRef jarg1);

  /// <summary>
  /// Called from FFDevice.Dispose while the wrapper owns the device.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_delete_FFDevice")]
  public static extern void delete_FFDevice(HandleRef jarg1);

  /// <summary>
  /// Takes only a uint and returns the native object as an IntPtr; whoever wraps the result decides
  /// whether the wrapper owns it.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_new_FFError")]
  public static extern IntPtr new_FFError(uint jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFError_getString")]
  public static extern string FFError_getString(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFError_getNum")]
  public static extern uint FFError_getNum(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFError_to_s")]
  public static extern string FFError_to_s(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_delete_FFError")]
  public static extern void delete_FFError(HandleRef jarg1);

  /// <summary>
  /// FFAlert entries take the alert's HandleRef. Their uint and float results come back by value,
  /// and their strings follow the ANSI and CoTaskMemFree rule above.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getAlertType")]
  public static extern string FFAlert_getAlertType(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getDeviceTag")]
  public static extern string FFAlert_getDeviceTag(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getBlockTag")]
  public static extern string FFAlert_getBlockTag(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getName")]
  public static extern string FFAlert_getName(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getAlertKey")]
  public static extern uint FFAlert_getAlertKey(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getStandartType")]
  public static extern string FFAlert_getStandartType(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getMfrType")]
  public static extern uint FFAlert_getMfrType(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getMessageType")]
  public static extern string FFAlert_getMessageType(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getPriority")]
  public static extern uint FFAlert_getPriority(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getTimeStamp")]
  public static extern string FFAlert_getTimeStamp(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getSubCode")]
  public static extern uint FFAlert_getSubCode(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getUnitIndex")]
  public static extern uint FFAlert_getUnitIndex(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getFloatAlarmData")]
  public static extern float FFAlert_getFloatAlarmData(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getDiscreteAlarmData")]
  public static extern uint FFAlert_getDiscreteAlarmData(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_getRelativeIndexAlarmData")]
  public static extern uint FFAlert_getRelativeIndexAlarmData(HandleRef jarg1);

  /// <summary>
  /// acknowledge returns an IntPtr, so whoever wraps the result has to decide who owns it.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_acknowledge")]
  public static extern IntPtr FFAlert_acknowledge(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlert_to_s")]
  public static extern string FFAlert_to_s(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_delete_FFAlert")]
  public static extern void delete_FFAlert(HandleRef jarg1);

  /// <summary>
  /// Returns a 4-byte BOOL, like the other bool entries.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlertReceiver_alertPending")]
  public static extern bool FFAlertReceiver_alertPending(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlertReceiver_getAlertCount")]
  public static extern uint FFAlertReceiver_getAlertCount(HandleRef jarg1);

  /// <summary>
  /// getAlert and getAndAckAlert both return an IntPtr rather than a wrapper.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlertReceiver_getAlert")]
  public static extern IntPtr FFAlertReceiver_getAlert(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlertReceiver_getAndAckAlert")]
  public static extern IntPtr FFAlertReceiver_getAndAckAlert(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlertReceiver_flushAlertQueue")]
  public static extern void FFAlertReceiver_flushAlertQueue(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_FFAlertReceiver_flushAlertQueueAndAck")]
  public static extern void FFAlertReceiver_flushAlertQueueAndAck(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_delete_FFAlertReceiver")]
  public static extern void delete_FFAlertReceiver(HandleRef jarg1);

  /// <summary>
  /// U8Vect entries take the vector's HandleRef first. Indexes and counts go over as int, while
  /// size, capacity and reserve's argument are uint.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Clear")]
  public static extern void U8Vect_Clear(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Add")]
  public static extern void U8Vect_Add(HandleRef jarg1, byte jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_size")]
  public static extern uint U8Vect_size(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_capacity")]
  public static extern uint U8Vect_capacity(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_reserve")]
  public static extern void U8Vect_reserve(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// The two constructor overloads differ only by suffix: _0 takes no arguments and _1 takes an
  /// int. Both return the vector as an IntPtr.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_new_U8Vect__SWIG_0")]
  public static extern IntPtr new_U8Vect__SWIG_0();

  [DllImport("PF_NifbDll", EntryPoint="CSharp_new_U8Vect__SWIG_1")]
  public static extern IntPtr new_U8Vect__SWIG_1(int jarg1);

  /// <summary>
  /// getitemcopy and getitem both return the byte by value, so changing an element takes
  /// U8Vect_setitem.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_getitemcopy")]
  public static extern byte U8Vect_getitemcopy(HandleRef jarg1, int jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_getitem")]
  public static extern byte U8Vect_getitem(HandleRef jarg1, int jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_setitem")]
  public static extern void U8Vect_setitem(HandleRef jarg1, int jarg2, byte jarg3);

  /// <summary>
  /// AddRange, InsertRange and SetRange take a second vector's HandleRef, which keeps both wrappers
  /// alive for the call.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_AddRange")]
  public static extern void U8Vect_AddRange(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns the range as a vector behind an IntPtr, not as a managed array.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_GetRange")]
  public static extern IntPtr U8Vect_GetRange(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Insert")]
  public static extern void U8Vect_Insert(HandleRef jarg1, int jarg2, byte jarg3);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_InsertRange")]
  public static extern void U8Vect_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_RemoveAt")]
  public static extern void U8Vect_RemoveAt(HandleRef jarg1, int jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_RemoveRange")]
  public static extern void U8Vect_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Apart from the constructors, this is the only U8Vect entry without a vector argument; it takes
  /// a byte and an int.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Repeat")]
  public static extern IntPtr U8Vect_Repeat(byte jarg1, int jarg2);

  /// <summary>
  /// The Reverse overloads differ by suffix: _0 takes only the vector, and _1 adds two ints.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Reverse__SWIG_0")]
  public static extern void U8Vect_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Reverse__SWIG_1")]
  public static extern void U8Vect_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_SetRange")]
  public static extern void U8Vect_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

  /// <summary>
  /// Contains and Remove return a 4-byte BOOL, while IndexOf and LastIndexOf return an int
  /// position.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Contains")]
  public static extern bool U8Vect_Contains(HandleRef jarg1, byte jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_IndexOf")]
  public static extern int U8Vect_IndexOf(HandleRef jarg1, byte jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_LastIndexOf")]
  public static extern int U8Vect_LastIndexOf(HandleRef jarg1, byte jarg2);

  [DllImport("PF_NifbDll", EntryPoint="CSharp_U8Vect_Remove")]
  public static extern bool U8Vect_Remove(HandleRef jarg1, byte jarg2);

  /// <summary>
  /// Frees the native vector. As with the other delete_ entries, the HandleRef passed in is
  /// unusable afterwards.
  /// </summary>
  [DllImport("PF_NifbDll", EntryPoint="CSharp_delete_U8Vect")]
  public static extern void delete_U8Vect(HandleRef jarg1);
}

}
