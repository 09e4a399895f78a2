/*
 * Wraps a native factory object that hands out signing devices. instance() gets the native pointer
 * and wraps it without taking ownership. Each getSigningDevice overload passes its flags to native
 * code and converts the returned pointer, also without ownership. After every native call, a
 * pending exception recorded by native code is rethrown here, so native failures surface as
 * managed exceptions.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class PTEID_SigningDeviceFactory : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper, so the wrapper cannot be collected while a
  /// native call that uses it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PTEID_SigningDeviceFactory(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_SigningDeviceFactory obj) {
    // A null wrapper maps to a zero pointer, so native calls receive a null pointer instead of the
    // managed side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_SigningDeviceFactory() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Ownership is checked under the lock so a finalizer and an explicit Dispose cannot act at the
  /// same time. For an owned pointer, the flag is cleared and then MethodAccessException is thrown,
  /// and the pointer stays set. An unowned pointer is simply zeroed. instance() creates unowned
  /// wrappers, so disposing them only drops the pointer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new global::System.MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static PTEID_SigningDeviceFactory instance() {
    PTEID_SigningDeviceFactory ret = new PTEID_SigningDeviceFactory(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceFactory_instance(), false);
    // Native code can record an exception without returning an error value, so it is checked right
    // after the call and rethrown before the wrapper is handed out.
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// allowCC and allowCMD are passed straight to native code. The overloads with fewer arguments
  /// call their own native entry points, so any default values are chosen there.
  /// </summary>
  public PTEID_SigningDevice getSigningDevice(bool allowCC, bool allowCMD) {
    PTEID_SigningDevice ret = pteidlib_dotNetPINVOKE.convertSigningDevice(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceFactory_getSigningDevice__SWIG_0(swigCPtr, allowCC, allowCMD), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PTEID_SigningDevice getSigningDevice(bool allowCC) {
    PTEID_SigningDevice ret = pteidlib_dotNetPINVOKE.convertSigningDevice(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceFactory_getSigningDevice__SWIG_1(swigCPtr, allowCC), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PTEID_SigningDevice getSigningDevice() {
    PTEID_SigningDevice ret = pteidlib_dotNetPINVOKE.convertSigningDevice(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceFactory_getSigningDevice__SWIG_2(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
