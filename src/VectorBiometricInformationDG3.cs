/*
 * Wraps a native vector holding the fingerprint records of data group 3 and exposes its length as
 * Count. Dispose deletes the vector only when this wrapper owns it, then zeroes the handle, so a
 * second Dispose does nothing.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owned native vector of the fingerprint records of data group 3.
/// </summary>
public class VectorBiometricInformationDG3 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VectorBiometricInformationDG3(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VectorBiometricInformationDG3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectorBiometricInformationDG3() {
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
          pteidlib_dotNetPINVOKE.delete_VectorBiometricInformationDG3(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int Count {
    get {
      // The native size is a uint; in an unchecked context the cast turns 2147483648 into
      // -2147483648, while ordinary sizes pass through unchanged.
      int ret = (int)pteidlib_dotNetPINVOKE.VectorBiometricInformationDG3_size(swigCPtr);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

}

}
