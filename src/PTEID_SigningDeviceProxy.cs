/*
 * Wraps a native signing device proxy and exposes signing, document signing and certificate lookup
 * as virtual managed methods. Each method passes the stored native pointer to a P/Invoke entry and
 * converts strings to UTF-8 byte arrays first. After the call it checks for a pending native
 * exception and rethrows it. The multi-file methods pin each path's bytes, pass an array of their
 * addresses, and release the pins in a finally block. Byte-array results are wrapped as owned, so
 * disposing them frees native memory, while certificate results are wrapped unowned.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class PTEID_SigningDeviceProxy : PTEID_SigningDevice, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object when it is disposed.
  /// </summary>
  protected bool swigCMemOwn;

  internal PTEID_SigningDeviceProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PTEID_SigningDeviceProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_SigningDeviceProxy() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Runs from both Dispose() and the finalizer. Clearing swigCMemOwn before the delete and zeroing
  /// the handle afterwards make any later call a no-op, so the native object is deleted at most
  /// once. The lock stops the two paths from interleaving.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_SigningDeviceProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Explicit implementation of the PTEID_SigningDevice interface. Native code converts this
  /// proxy's pointer into the interface pointer, which is wrapped with this object as its
  /// keep-alive target.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef PTEID_SigningDevice.GetInterfaceCPtr() {
    return new HandleRef(this, pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_PTEID_SigningDevice_GetInterfaceCPtr(swigCPtr.Handle));
  }

  /// <summary>
  /// The result is wrapped with ownership true, so disposing the returned PTEID_ByteArray frees the
  /// native buffer. data is passed by pointer, and a null data becomes a zero pointer through
  /// getCPtr.
  /// </summary>
  public virtual PTEID_ByteArray Sign(PTEID_ByteArray data, bool signatureKey) {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_Sign__SWIG_0(swigCPtr, PTEID_ByteArray.getCPtr(data), signatureKey), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls a separate native entry that takes no signatureKey, so its value is decided on the
  /// native side.
  /// </summary>
  public virtual PTEID_ByteArray Sign(PTEID_ByteArray data) {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_Sign__SWIG_1(swigCPtr, PTEID_ByteArray.getCPtr(data)), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership and exception handling as Sign. The two SignSHA256 overloads map to two
  /// different native entries.
  /// </summary>
  public virtual PTEID_ByteArray SignSHA256(PTEID_ByteArray data, bool signatureKey) {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignSHA256__SWIG_0(swigCPtr, PTEID_ByteArray.getCPtr(data), signatureKey), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray SignSHA256(PTEID_ByteArray data) {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignSHA256__SWIG_1(swigCPtr, PTEID_ByteArray.getCPtr(data)), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each path is encoded to UTF-8 and pinned, so the garbage collector cannot move it while native
  /// code reads the addresses in ip_paths. n_paths is passed to native code as given, separately
  /// from paths.Length. level is passed as its integer value.
  /// </summary>
  public virtual PTEID_ByteArray SignXades(string output_path, string[] paths, uint n_paths, PTEID_SignatureLevel level) {
    byte[] byte_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);
    IntPtr[] ip_paths = new IntPtr[paths.Length];
    GCHandle[] handles = new GCHandle[paths.Length];
    for (int i = 0; i < paths.Length; i++)
    {
      handles[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned);
      ip_paths[i] = handles[i].AddrOfPinnedObject();
    }
    // The try begins only after every pin has been taken. The finally frees each handle whether
    // the native call returns normally or the pending exception is rethrown.
    try
    {
      // For example, with three paths, ip_paths holds three addresses, each pointing to the first
      // byte of one pinned UTF-8 array.
      PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignXades__SWIG_0(swigCPtr, byte_output_path, ip_paths, n_paths, (int)level), true);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    finally
    {
      for (int i = 0; i < paths.Length; i++)
      {
        handles[i].Free();
      }
    }
  }

  /// <summary>
  /// Same pinning and release as the overload with level, but it calls a native entry that takes no
  /// signature level.
  /// </summary>
  public virtual PTEID_ByteArray SignXades(string output_path, string[] paths, uint n_paths) {
    byte[] byte_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);
    IntPtr[] ip_paths = new IntPtr[paths.Length];
    GCHandle[] handles = new GCHandle[paths.Length];
    for (int i = 0; i < paths.Length; i++)
    {
      handles[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned);
      ip_paths[i] = handles[i].AddrOfPinnedObject();
    }
    try
    {
      PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignXades__SWIG_1(swigCPtr, byte_output_path, ip_paths, n_paths), true);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    finally
    {
      for (int i = 0; i < paths.Length; i++)
      {
        handles[i].Free();
      }
    }
  }

  /// <summary>
  /// Marshals its arguments exactly as SignXades does; only the native entry point differs.
  /// </summary>
  public virtual PTEID_ByteArray SignXadesT(string output_path, string[] paths, uint n_paths) {
    byte[] byte_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);
    IntPtr[] ip_paths = new IntPtr[paths.Length];
    GCHandle[] handles = new GCHandle[paths.Length];
    for (int i = 0; i < paths.Length; i++)
    {
      handles[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned);
      ip_paths[i] = handles[i].AddrOfPinnedObject();
    }
    try
    {
      PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignXadesT(swigCPtr, byte_output_path, ip_paths, n_paths), true);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    finally
    {
      for (int i = 0; i < paths.Length; i++)
      {
        handles[i].Free();
      }
    }
  }

  /// <summary>
  /// Same marshalling and release of pins as SignXadesT, sent to a different native entry.
  /// </summary>
  public virtual PTEID_ByteArray SignXadesA(string output_path, string[] paths, uint n_paths) {
    byte[] byte_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);
    IntPtr[] ip_paths = new IntPtr[paths.Length];
    GCHandle[] handles = new GCHandle[paths.Length];
    for (int i = 0; i < paths.Length; i++)
    {
      handles[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned);
      ip_paths[i] = handles[i].AddrOfPinnedObject();
    }
    try
    {
      PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignXadesA(swigCPtr, byte_output_path, ip_paths, n_paths), true);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    finally
    {
      for (int i = 0; i < paths.Length; i++)
      {
        handles[i].Free();
      }
    }
  }

  /// <summary>
  /// Returns nothing, so a failure can be seen only through the pending-exception check. The pins
  /// are still released in the finally block.
  /// </summary>
  public virtual void SignXadesIndividual(string output_path, string[] paths, uint n_paths) {
    byte[] byte_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);
    IntPtr[] ip_paths = new IntPtr[paths.Length];
    GCHandle[] handles = new GCHandle[paths.Length];
    for (int i = 0; i < paths.Length; i++)
    {
      handles[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned);
      ip_paths[i] = handles[i].AddrOfPinnedObject();
    }
    try
    {
      pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignXadesIndividual(swigCPtr, byte_output_path, ip_paths, n_paths);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    }
    finally
    {
      for (int i = 0; i < paths.Length; i++)
      {
        handles[i].Free();
      }
    }
  }

  /// <summary>
  /// Same path handling as SignXadesIndividual, with its own native entry.
  /// </summary>
  public virtual void SignXadesTIndividual(string output_path, string[] paths, uint n_paths) {
    byte[] byte_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);
    IntPtr[] ip_paths = new IntPtr[paths.Length];
    GCHandle[] handles = new GCHandle[paths.Length];
    for (int i = 0; i < paths.Length; i++)
    {
      handles[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned);
      ip_paths[i] = handles[i].AddrOfPinnedObject();
    }
    try
    {
      pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignXadesTIndividual(swigCPtr, byte_output_path, ip_paths, n_paths);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    }
    finally
    {
      for (int i = 0; i < paths.Length; i++)
      {
        handles[i].Free();
      }
    }
  }

  /// <summary>
  /// Same path handling as SignXadesIndividual, with its own native entry.
  /// </summary>
  public virtual void SignXadesAIndividual(string output_path, string[] paths, uint n_paths) {
    byte[] byte_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);
    IntPtr[] ip_paths = new IntPtr[paths.Length];
    GCHandle[] handles = new GCHandle[paths.Length];
    for (int i = 0; i < paths.Length; i++)
    {
      handles[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned);
      ip_paths[i] = handles[i].AddrOfPinnedObject();
    }
    try
    {
      pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignXadesAIndividual(swigCPtr, byte_output_path, ip_paths, n_paths);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    }
    finally
    {
      for (int i = 0; i < paths.Length; i++)
      {
        handles[i].Free();
      }
    }
  }

  /// <summary>
  /// Takes a single path, so no GCHandle is needed: the byte[] argument is marshalled for the
  /// length of the call itself. level is passed as its integer value.
  /// </summary>
  public virtual void SignASiC(string path, PTEID_SignatureLevel level) {
    byte[] byte_path = pteidlib_dotNetPINVOKE.ToUTF8(path);
    pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignASiC__SWIG_0(swigCPtr, byte_path, (int)level);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls a native entry with no level argument, so the level is chosen on the native side.
  /// </summary>
  public virtual void SignASiC(string path) {
    byte[] byte_path = pteidlib_dotNetPINVOKE.ToUTF8(path);
    pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignASiC__SWIG_1(swigCPtr, byte_path);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Places the signature by page and page_sector, together with is_landscape. The three strings
  /// are UTF-8 encoded, sig_handler is passed by pointer, and the native int result is returned
  /// unchanged.
  /// </summary>
  public virtual int SignPDF(PTEID_PDFSignature sig_handler, int page, int page_sector, bool is_landscape, string location, string reason, string outfile_path) {
    byte[] byte_location = pteidlib_dotNetPINVOKE.ToUTF8(location);
    byte[] byte_reason = pteidlib_dotNetPINVOKE.ToUTF8(reason);
    byte[] byte_outfile_path = pteidlib_dotNetPINVOKE.ToUTF8(outfile_path);
    int ret = pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignPDF__SWIG_0(swigCPtr, PTEID_PDFSignature.getCPtr(sig_handler), page, page_sector, is_landscape, byte_location, byte_reason, byte_outfile_path);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the sector overload, but sets the position with coord_x and coord_y.
  /// </summary>
  public virtual int SignPDF(PTEID_PDFSignature sig_handler, int page, double coord_x, double coord_y, string location, string reason, string outfile_path) {
    byte[] byte_location = pteidlib_dotNetPINVOKE.ToUTF8(location);
    byte[] byte_reason = pteidlib_dotNetPINVOKE.ToUTF8(reason);
    byte[] byte_outfile_path = pteidlib_dotNetPINVOKE.ToUTF8(outfile_path);
    int ret = pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_SignPDF__SWIG_1(swigCPtr, PTEID_PDFSignature.getCPtr(sig_handler), page, coord_x, coord_y, byte_location, byte_reason, byte_outfile_path);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership false, so disposing the result does not free the native certificates.
  /// </summary>
  public virtual PTEID_Certificates getCertificates() {
    PTEID_Certificates ret = new PTEID_Certificates(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_getCertificates(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// type is passed as its integer value, and the returned certificate is wrapped without
  /// ownership.
  /// </summary>
  public virtual PTEID_Certificate getCert(PTEID_CertifType type) {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_getCert(swigCPtr, (int)type), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// getRoot, getCA, getSignature and getAuthentication each wrap an unowned native pointer in the
  /// same way as getCert.
  /// </summary>
  public virtual PTEID_Certificate getRoot() {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_getRoot(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getCA() {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_getCA(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getSignature() {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_getSignature(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getAuthentication() {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_getAuthentication(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

    /// <summary>
    /// The native int is cast to PTEID_SigningDeviceType without a range check, so an unknown value
    /// gives an unnamed enum value, not an exception.
    /// </summary>
    public virtual PTEID_SigningDeviceType getDeviceType() {
      PTEID_SigningDeviceType ret = (PTEID_SigningDeviceType)pteidlib_dotNetPINVOKE.PTEID_SigningDeviceProxy_getDeviceType(swigCPtr);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
}
}
