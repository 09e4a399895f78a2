/*
 * Base wrapper that holds a native pointer and an ownership flag, and frees the native object
 * through Dispose or, if Dispose is never called, through the finalizer. Subclasses clear the
 * protected swigCMemOwn before deleting through their own delete call, so this class then only
 * zeroes its handle.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class PTEID_Object : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PTEID_Object(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_Object obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_Object() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_Object(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}

}
