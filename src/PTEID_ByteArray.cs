namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native byte buffer. Arrays that a call returns as owner are freed on Dispose or finalization.
/// </summary>
public class PTEID_ByteArray : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PTEID_ByteArray(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_ByteArray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_ByteArray() {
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
          pteidlib_dotNetPINVOKE.delete_PTEID_ByteArray(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The native side copies the first size bytes of data.
  /// </summary>
  public PTEID_ByteArray(byte[] data, uint size) : this(pteidlib_dotNetPINVOKE.new_PTEID_ByteArray(data, size), true) {
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint Size() {
    uint ret = pteidlib_dotNetPINVOKE.PTEID_ByteArray_Size(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies the native bytes into a new managed array.
  /// </summary>
  public byte[] GetBytes() {
    byte[] ret = new byte[Size()];
    IntPtr data = pteidlib_dotNetPINVOKE.PTEID_ByteArray_GetBytes(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    if (ret.Length > 0) Marshal.Copy(data, ret, 0, ret.Length);
    return ret;
  }

}

}
