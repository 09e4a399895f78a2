/*
 * Wraps a native data group that carries a validation report and hands that report out as a
 * PTEID_DataGroupReport. The wrapper keeps the native pointer in a HandleRef and deletes the
 * native object on Dispose or finalization only when it owns it. GetReport builds a fresh wrapper
 * that owns nothing on each call, or returns null for a zero pointer.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the ICAO data groups that carry a validation report.
/// </summary>
public class PTEID_BaseDGReport : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PTEID_BaseDGReport(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_BaseDGReport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_BaseDGReport() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // Zeroing the handle under the lock makes any later Dispose skip the delete, so the native
      // object is freed at most once.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_BaseDGReport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual PTEID_DataGroupReport GetReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_BaseDGReport_GetReport(swigCPtr);
    // The report is not owned, so disposing it frees nothing.
    PTEID_DataGroupReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DataGroupReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
