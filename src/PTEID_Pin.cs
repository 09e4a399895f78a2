/*
 * Wraps one native PIN: reads its index, type, id, reference, usage code, flags, labels and
 * remaining tries, and verifies, changes or unlocks it. Every string argument goes through ToUTF8,
 * and every native call is followed by a check that rethrows a pending native exception. Each
 * verifyPin and changePin overload maps to its own native entry point rather than calling another
 * overload. The ref counters are written by the native call, so callers read them only after it
 * returns.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class PTEID_Pin : PTEID_Object {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base PTEID_Object keeps the upcast pointer, while swigCPtr holds the PIN pointer used by
  /// every method here.
  /// </summary>
  internal PTEID_Pin(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.PTEID_Pin_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_Pin obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes through delete_PTEID_Pin and clears the shared ownership flag first, so
  /// PTEID_Object.Dispose afterwards only drops its own handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_Pin(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// These three values are read from the native library once, when the class's static fields are
  /// initialized. The first use of PTEID_Pin therefore already calls into native code.
  /// </summary>
  public readonly static uint AUTH_PIN = pteidlib_dotNetPINVOKE.PTEID_Pin_AUTH_PIN_get();
  public readonly static uint SIGN_PIN = pteidlib_dotNetPINVOKE.PTEID_Pin_SIGN_PIN_get();
  public readonly static uint ADDR_PIN = pteidlib_dotNetPINVOKE.PTEID_Pin_ADDR_PIN_get();
  public uint getIndex() {
    uint ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getIndex(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getType() {
    uint ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getType(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getId() {
    uint ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getId(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getPinRef() {
    uint ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getPinRef(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PTEID_PinUsage getUsageCode() {
    // The int is cast without a range check, so an unknown native code becomes an unnamed
    // PTEID_PinUsage value.
    int ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getUsageCode(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return (PTEID_PinUsage)ret;
  }

  public uint getFlags() {
    uint ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getFlags(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getLabel() {
    string ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getLabel(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The label is looked up by the id argument, but the call still goes through this instance's
  /// pointer, so the instance must not be disposed.
  /// </summary>
  public string getLabelById(uint id) {
    string ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getLabelById(swigCPtr, id);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both the PUK and the new PIN are converted before the call. triesLeft is passed by reference
  /// so native code can write the remaining attempts into the caller's variable, and flags goes
  /// through unchanged as a uint.
  /// </summary>
  public bool unlockPin(string pszPuk, string pszNewPin, ref uint triesLeft, uint flags) {
    byte[] pszPuk_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(pszPuk);
    byte[] pszNewPin_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(pszNewPin);
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_unlockPin(swigCPtr, pszPuk_utf8, pszNewPin_utf8, ref triesLeft, flags);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like the PIN constants, these are fetched from native code at static initialization, but they
  /// are declared as int.
  /// </summary>
  public readonly static int UNBLOCK_FLAG_NEW_PIN = pteidlib_dotNetPINVOKE.PTEID_Pin_UNBLOCK_FLAG_NEW_PIN_get();
  public readonly static int UNBLOCK_FLAG_PUK_MERGE = pteidlib_dotNetPINVOKE.PTEID_Pin_UNBLOCK_FLAG_PUK_MERGE_get();
  public int getTriesLeft() {
    int ret = pteidlib_dotNetPINVOKE.PTEID_Pin_getTriesLeft(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isVerified() {
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_isVerified(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes no PIN and no counter, so any PIN input this call uses has to come from the native
  /// side.
  /// </summary>
  public bool verifyPin() {
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_verifyPin__SWIG_0(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null wndGeometry becomes a zero pointer through getCPtr. ulRemaining receives the count the
  /// native call writes back, even when it returns false.
  /// </summary>
  public bool verifyPin(string csPin, ref uint ulRemaining, bool bShowDlg, SWIGTYPE_p_void wndGeometry) {
    byte[] csPin_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin);
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_verifyPin__SWIG_1(swigCPtr, csPin_utf8, ref ulRemaining, bShowDlg, SWIGTYPE_p_void.getCPtr(wndGeometry));
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Omits the window pointer and calls a separate native entry point, so any default for it is
  /// chosen natively.
  /// </summary>
  public bool verifyPin(string csPin, ref uint ulRemaining, bool bShowDlg) {
    byte[] csPin_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin);
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_verifyPin__SWIG_2(swigCPtr, csPin_utf8, ref ulRemaining, bShowDlg);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The shortest text form: no dialog flag and no window pointer reach native code.
  /// </summary>
  public bool verifyPin(string csPin, ref uint ulRemaining) {
    byte[] csPin_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin);
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_verifyPin__SWIG_3(swigCPtr, csPin_utf8, ref ulRemaining);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like the no-argument verifyPin, it sends only the handle and no PINs.
  /// </summary>
  public bool changePin() {
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_changePin__SWIG_0(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Old PIN, new PIN and PinName are each converted separately. ulRemaining is written by native
  /// code, and a null wndGeometry maps to a zero pointer.
  /// </summary>
  public bool changePin(string csPin1, string csPin2, ref uint ulRemaining, string PinName, bool bShowDlg, SWIGTYPE_p_void wndGeometry) {
    byte[] csPin1_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin1);
    byte[] csPin2_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin2);
    byte[] PinName_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(PinName);
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_changePin__SWIG_1(swigCPtr, csPin1_utf8, csPin2_utf8, ref ulRemaining, PinName_utf8, bShowDlg, SWIGTYPE_p_void.getCPtr(wndGeometry));
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool changePin(string csPin1, string csPin2, ref uint ulRemaining, string PinName, bool bShowDlg) {
    byte[] csPin1_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin1);
    byte[] csPin2_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin2);
    byte[] PinName_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(PinName);
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_changePin__SWIG_2(swigCPtr, csPin1_utf8, csPin2_utf8, ref ulRemaining, PinName_utf8, bShowDlg);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Leaves out bShowDlg and wndGeometry, so their handling is decided by the native overload it
  /// calls.
  /// </summary>
  public bool changePin(string csPin1, string csPin2, ref uint ulRemaining, string PinName) {
    byte[] csPin1_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin1);
    byte[] csPin2_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(csPin2);
    byte[] PinName_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(PinName);
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Pin_changePin__SWIG_3(swigCPtr, csPin1_utf8, csPin2_utf8, ref ulRemaining, PinName_utf8);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
