/*
 * Managed exception for a native PACE error, built from an integer code by the public constructor,
 * which asks native code for a new object and takes ownership of it. Dispose deletes that object
 * at most once, clears the shared flag and zeroes its handle, then runs the base exception's
 * cleanup.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class PTEID_PACE_ERROR : PTEID_Exception {
  private HandleRef swigCPtr;

  internal PTEID_PACE_ERROR(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.PTEID_PACE_ERROR_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_PACE_ERROR obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_PACE_ERROR(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public PTEID_PACE_ERROR(int lError) : this(pteidlib_dotNetPINVOKE.new_PTEID_PACE_ERROR(lError), true) {
  }

}

}
