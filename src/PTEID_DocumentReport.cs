/*
 * Wraps the native report of a document and looks up the report of one data group by its id. The
 * id enum is passed to native code as its int value, so DG1 travels as 1. Reports it returns are
 * built as not owned, so disposing them never deletes native memory.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Validation reports of the ICAO data groups read so far.
/// </summary>
public class PTEID_DocumentReport : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PTEID_DocumentReport(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_DocumentReport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_DocumentReport() {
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
          pteidlib_dotNetPINVOKE.delete_PTEID_DocumentReport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public PTEID_DataGroupReport getDataGroupReport(PTEID_DataGroupID tag) {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_DocumentReport_getDataGroupReport(swigCPtr, (int)tag);
    // A data group that was not read gives null.
    PTEID_DataGroupReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DataGroupReport(cPtr, false);
    // The wrapper is built before this check, so a pending native error discards it; since it owns
    // nothing, dropping it frees nothing.
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
