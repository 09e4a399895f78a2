/*
 * Carries a native error code as a managed exception that also holds a native object. The public
 * constructor creates that object and owns it, and the error callback in pteidlib_dotNetPINVOKE
 * builds one this way for each reported error. GetError reads the code back from the native
 * object, so it relies on the handle that Dispose sets to zero.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Error raised by the native library, carrying its error code. The native object is freed only
/// when swigCMemOwn is true.
/// </summary>
public class PTEID_Exception : System.ApplicationException, IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PTEID_Exception(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_Exception obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_Exception() {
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
          pteidlib_dotNetPINVOKE.delete_PTEID_Exception(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public PTEID_Exception(int lError) : this(pteidlib_dotNetPINVOKE.new_PTEID_Exception(lError), true) {
  }

  /// <summary>
  /// The pending check here can throw a further PTEID_Exception if reading the code itself reports
  /// a native error.
  /// </summary>
  public int GetError() {
    int ret = pteidlib_dotNetPINVOKE.PTEID_Exception_GetError(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
