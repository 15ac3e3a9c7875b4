/*
 * A growable list of bytes whose storage lives in native code; this class holds a HandleRef to
 * that vector and forwards each operation to PF_NifbDllPINVOKE. Calls that can fail on bad indexes
 * or counts check SWIGPendingException afterwards and rethrow any exception the native side
 * queued, so errors surface as managed exceptions right after the call. Enumeration goes through
 * the nested U8VectEnumerator, which snapshots Count and refuses to continue once the size
 * changes.
 */
namespace PFInternal {

using System;
using System.Runtime.InteropServices;
using System.Collections;

public class U8Vect : IDisposable, IEnumerable
{
 private HandleRef swigCPtr;
 /// <summary>
 /// Cleared before the native delete, so Dispose run again by the finalizer deletes nothing.
 /// </summary>
 protected bool swigCMemOwn;

 internal U8Vect(IntPtr cPtr, bool cMemoryOwn)
 {
  swigCMemOwn = cMemoryOwn;
  swigCPtr = new HandleRef(this, cPtr);
 }

 /// <summary>
 /// A null vector becomes a zero handle, so AddRange, InsertRange and SetRange pass a null pointer
 /// for a null argument.
 /// </summary>
 internal static HandleRef getCPtr(U8Vect obj)
  {
   return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~U8Vect()
  {
   Dispose();
  }

 public virtual void Dispose()
 {
  if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn)
   {
    swigCMemOwn = false;
    PF_NifbDllPINVOKE.delete_U8Vect(swigCPtr);
   }
   // The handle is zeroed whether or not the object was owned, and SuppressFinalize stops the
   // finalizer from running Dispose a second time.
   swigCPtr = new HandleRef(null, IntPtr.Zero);
   GC.SuppressFinalize(this);
 }


 /// <summary>
 /// Starts from an empty owned vector and appends one element at a time; each element is cast to
 /// byte, so a collection holding anything else throws InvalidCastException part way through.
 /// </summary>
 public U8Vect(ICollection c) : this() {
   if (c == null) throw new ArgumentNullException("c");
   foreach (byte element in c) {
     this.Add(element);
   }
 }

 public bool IsFixedSize {
   get {
     return false;
   }
 }

 public bool IsReadOnly {
   get {
     return false;
   }
 }

 /// <summary>
 /// Reads and writes go through getitem and setitem, which rethrow any exception the native call
 /// queued.
 /// </summary>
 public byte this[int index]  {
   get {
     return getitem(index);
   }
   set {
     setitem(index, value);
   }
 }

 /// <summary>
 /// The setter rejects a value below the current Count: with Count 5, setting 3 throws while
 /// setting 10 reserves room for 10, and a negative value also throws because the int and uint
 /// comparison is done as long.
 /// </summary>
 public int Capacity {
   get {
     return (int)capacity();
   }
   set {
     if (value < size())
       throw new ArgumentOutOfRangeException("Capacity");
     reserve((uint)value);
   }
 }

 public int Count {
   get {
     return (int)size();
   }
 }

 public bool IsSynchronized {
   get {
     return false;
   }
 }

 public void CopyTo(Array array)
 {
   CopyTo(0, array, 0, this.Count);
 }

 public void CopyTo(Array array, int arrayIndex)
 {
   CopyTo(0, array, arrayIndex, this.Count);
 }

 /// <summary>
 /// All arguments are checked before any element is copied, so a failed check leaves the array
 /// untouched; with Count 5, index 2 and count 3 end exactly at 5 and pass, while count 4 would
 /// need element 5 and throws ArgumentException.
 /// </summary>
 public void CopyTo(int index, Array array, int arrayIndex, int count)
 {
   if (array == null)
     throw new ArgumentNullException("array");
   if (index < 0)
     throw new ArgumentOutOfRangeException("index", "Value is less than zero");
   if (arrayIndex < 0)
     throw new ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
   if (count < 0)
     throw new ArgumentOutOfRangeException("count", "Value is less than zero");
   if (array.Rank > 1)
     throw new ArgumentException("Multi dimensional array.");
   if (index+count > this.Count || arrayIndex+count > array.Length)
     throw new ArgumentException("Number of elements to copy is too large.");
   for (int i=0; i<count; i++)
     array.SetValue(getitemcopy(index+i), arrayIndex+i);
 }

 IEnumerator IEnumerable.GetEnumerator() {
   return new U8VectEnumerator(this);
 }

 /// <summary>
 /// foreach over a U8Vect binds to this public method and gets the byte-typed Current rather than
 /// the object one.
 /// </summary>
 public U8VectEnumerator GetEnumerator() {
   return new U8VectEnumerator(this);
 }

 // Type-safe enumerator
 /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
 /// whenever the collection is modified. This has been done for changes in the size of the
 /// collection but not when one of the elements of the collection is modified as it is a bit
 /// tricky to detect unmanaged code that modifies the collection under our feet.
 public sealed class U8VectEnumerator : IEnumerator
 {
   private U8Vect collectionRef;
   private int currentIndex;
   private object currentObject;
   /// <summary>
   /// Count taken when the enumerator was created; MoveNext compares against it to detect resizing.
   /// </summary>
   private int currentSize;

   public U8VectEnumerator(U8Vect collection) {
     collectionRef = collection;
     currentIndex = -1;
     currentObject = null;
     currentSize = collectionRef.Count;
   }

   // Type-safe iterator Current
   public byte Current {
     get {
       if (currentIndex == -1)
         throw new InvalidOperationException("Enumeration not started.");
       if (currentIndex > currentSize - 1)
         throw new InvalidOperationException("Enumeration finished.");
       // currentObject is null after any MoveNext that returned false, so reading Current after
       // the last element also lands here, since currentIndex stays on that last element.
       if (currentObject == null)
         throw new InvalidOperationException("Collection modified.");
       return (byte)currentObject;
     }
   }

   // Type-unsafe IEnumerator.Current
   object IEnumerator.Current {
     get {
       return Current;
     }
   }

   public bool MoveNext() {
     int size = collectionRef.Count;
     // Stops at the end or when the size differs from the snapshot: with 3 elements the calls move
     // to 0, 1 and 2, and the fourth returns false because 3 < 3 fails.
     bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
     if (moveOkay) {
       currentIndex++;
       currentObject = collectionRef[currentIndex];
     } else {
       currentObject = null;
     }
     return moveOkay;
   }

   public void Reset() {
     currentIndex = -1;
     currentObject = null;
     // The position is rewound before the size check, so the enumerator is reset even when this
     // throws.
     if (collectionRef.Count != currentSize) {
       throw new InvalidOperationException("Collection modified.");
     }
   }
 }

 public void Clear() {
   PF_NifbDllPINVOKE.U8Vect_Clear(swigCPtr);
 }

 public void Add(byte value) {
   PF_NifbDllPINVOKE.U8Vect_Add(swigCPtr, value);
 }

 private uint size() {
   uint ret = PF_NifbDllPINVOKE.U8Vect_size(swigCPtr);
   return ret;
 }

 private uint capacity() {
   uint ret = PF_NifbDllPINVOKE.U8Vect_capacity(swigCPtr);
   return ret;
 }

 private void reserve(uint n) {
   PF_NifbDllPINVOKE.U8Vect_reserve(swigCPtr, n);
 }

 public U8Vect() : this(PF_NifbDllPINVOKE.new_U8Vect__SWIG_0(), true) {
 }

 public U8Vect(int capacity) : this(PF_NifbDllPINVOKE.new_U8Vect__SWIG_1(capacity), true) {
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 /// <summary>
 /// Used by CopyTo, while the indexer uses getitem; both rethrow a pending native exception.
 /// </summary>
 private byte getitemcopy(int index) {
   byte ret = PF_NifbDllPINVOKE.U8Vect_getitemcopy(swigCPtr, index);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
   return ret;
 }

 private byte getitem(int index) {
   byte ret = PF_NifbDllPINVOKE.U8Vect_getitem(swigCPtr, index);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
   return ret;
 }

 private void setitem(int index, byte value) {
   PF_NifbDllPINVOKE.U8Vect_setitem(swigCPtr, index, value);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 public void AddRange(U8Vect values) {
   PF_NifbDllPINVOKE.U8Vect_AddRange(swigCPtr, U8Vect.getCPtr(values));
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 /// <summary>
 /// Returns a new wrapper that owns the native vector returned for the range; a zero pointer from
 /// native code gives null.
 /// </summary>
 public U8Vect GetRange(int index, int count) {
   IntPtr cPtr = PF_NifbDllPINVOKE.U8Vect_GetRange(swigCPtr, index, count);
   U8Vect ret = (cPtr == IntPtr.Zero) ? null : new U8Vect(cPtr, true);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
   return ret;
 }

 public void Insert(int index, byte value) {
   PF_NifbDllPINVOKE.U8Vect_Insert(swigCPtr, index, value);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 public void InsertRange(int index, U8Vect values) {
   PF_NifbDllPINVOKE.U8Vect_InsertRange(swigCPtr, index, U8Vect.getCPtr(values));
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 public void RemoveAt(int index) {
   PF_NifbDllPINVOKE.U8Vect_RemoveAt(swigCPtr, index);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 public void RemoveRange(int index, int count) {
   PF_NifbDllPINVOKE.U8Vect_RemoveRange(swigCPtr, index, count);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 public static U8Vect Repeat(byte value, int count) {
   IntPtr cPtr = PF_NifbDllPINVOKE.U8Vect_Repeat(value, count);
   U8Vect ret = (cPtr == IntPtr.Zero) ? null : new U8Vect(cPtr, true);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
   return ret;
 }

 public void Reverse() {
   PF_NifbDllPINVOKE.U8Vect_Reverse__SWIG_0(swigCPtr);
 }

 public void Reverse(int index, int count) {
   PF_NifbDllPINVOKE.U8Vect_Reverse__SWIG_1(swigCPtr, index, count);
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 public void SetRange(int index, U8Vect values) {
   PF_NifbDllPINVOKE.U8Vect_SetRange(swigCPtr, index, U8Vect.getCPtr(values));
   if (PF_NifbDllPINVOKE.SWIGPendingException.Pending) throw PF_NifbDllPINVOKE.SWIGPendingException.Retrieve();
 }

 public bool Contains(byte value) {
   bool ret = PF_NifbDllPINVOKE.U8Vect_Contains(swigCPtr, value);
   return ret;
 }

 public int IndexOf(byte value) {
   int ret = PF_NifbDllPINVOKE.U8Vect_IndexOf(swigCPtr, value);
   return ret;
 }

public int LastIndexOf(byte value) {
   int ret = PF_NifbDllPINVOKE.U8Vect_LastIndexOf(swigCPtr, value);
   return ret;
 }

 /// <summary>
 /// Unlike the index-based removals, this method and Contains, IndexOf, LastIndexOf, Add and Clear
 /// do not check for a pending native exception.
 /// </summary>
 public void Remove(byte value) {
   PF_NifbDllPINVOKE.U8Vect_Remove(swigCPtr, value);
 }
}

}
