/*
 * Wraps a native DG3 data-group object so managed code can count its biometric entries, fetch them
 * as a vector and get its report. The constructor gives the base class an upcast pointer and keeps
 * the original pointer in swigCPtr for the accessors. Each accessor passes swigCPtr to one native
 * call and then rethrows any exception the native layer left pending.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class PTEID_ICAO_DG3 : PTEID_BaseDGReport {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the upcast call, while swigCPtr keeps the
  /// unconverted one that every method below sends to native code.
  /// </summary>
  internal PTEID_ICAO_DG3(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.PTEID_ICAO_DG3_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_ICAO_DG3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes the native object only when this wrapper owns it, and clears swigCMemOwn before
  /// deleting. It then zeroes the handle, so a repeat or finalizer call skips both steps here.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_ICAO_DG3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public uint numberOfbiometrics() {
    uint ret = pteidlib_dotNetPINVOKE.PTEID_ICAO_DG3_numberOfbiometrics(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectorBiometricInformationDG3 biometricInformation() {
    // The vector is built as owning its pointer, so disposing it frees that native memory.
    VectorBiometricInformationDG3 ret = new VectorBiometricInformationDG3(pteidlib_dotNetPINVOKE.PTEID_ICAO_DG3_biometricInformation(swigCPtr), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PTEID_DataGroupReport GetReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.PTEID_ICAO_DG3_GetReport(swigCPtr);
    // A zero pointer gives null; otherwise the report wrapper does not own its pointer, so
    // disposing it never deletes the native report.
    PTEID_DataGroupReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DataGroupReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
