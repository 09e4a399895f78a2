/*
 * Holds a native PDF signing job: callers pick a file or a batch of files, set level, timestamp,
 * small format and a custom seal image and size, and query page counts, orientation, occupied
 * sectors and certificate name and ID. String arguments go through ToUTF8 before each native call,
 * and after every call a pending native exception is rethrown as a managed one. Instances built by
 * the public constructors own their native object and free it on Dispose or finalization.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class PTEID_PDFSignature : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, Dispose only drops the handle and leaves the native object alive.
  /// </summary>
  internal PTEID_PDFSignature(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls then receive a null pointer instead of a
  /// managed exception being thrown.
  /// </summary>
  internal static HandleRef getCPtr(PTEID_PDFSignature obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PTEID_PDFSignature() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Clearing swigCMemOwn before the delete and zeroing the handle afterwards turn a second
  /// Dispose, or the finalizer after Dispose, into a no-op. lock(this) keeps two threads from both
  /// deleting.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_PDFSignature(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public PTEID_PDFSignature() : this(pteidlib_dotNetPINVOKE.new_PTEID_PDFSignature__SWIG_0(), true) {
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The path conversion sits in a static helper because a constructor's this(...) initializer
  /// needs a single expression and cannot run statements first.
  /// </summary>
  private static IntPtr SwigConstructPTEID_PDFSignature(string input_path) {
    return pteidlib_dotNetPINVOKE.new_PTEID_PDFSignature__SWIG_1(pteidlib_dotNetPINVOKE.ToUTF8(input_path));
  }

  public PTEID_PDFSignature(string input_path) : this(SwigConstructPTEID_PDFSignature(input_path), true) {
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setFileSigning(string input_path) {
    byte[] input_path_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(input_path);
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_setFileSigning(swigCPtr, input_path_utf8);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The one-argument form calls its own native entry point and passes no last_page value, instead
  /// of forwarding to the two-argument overload.
  /// </summary>
  public void addToBatchSigning(string input_path) {
    byte[] input_path_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(input_path);
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_addToBatchSigning__SWIG_0(swigCPtr, input_path_utf8);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addToBatchSigning(string input_path, bool last_page) {
    byte[] input_path_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(input_path);
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_addToBatchSigning__SWIG_1(swigCPtr, input_path_utf8, last_page);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public int getPageCount() {
    int ret = pteidlib_dotNetPINVOKE.PTEID_PDFSignature_getPageCount(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike getPageCount, this takes its own path, converted like the other string arguments.
  /// </summary>
  public int getOtherPageCount(string input_path) {
    byte[] input_path_utf8 = pteidlib_dotNetPINVOKE.ToUTF8(input_path);
    int ret = pteidlib_dotNetPINVOKE.PTEID_PDFSignature_getOtherPageCount(swigCPtr, input_path_utf8);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void enableTimestamp() {
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_enableTimestamp(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setSignatureLevel(PTEID_SignatureLevel arg0) {
    // The enum goes across as its underlying int, so managed and native values must stay in step.
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_setSignatureLevel(swigCPtr, (int)arg0);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public void enableSmallSignatureFormat() {
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_enableSmallSignatureFormat(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool isLandscapeFormat() {
    bool ret = pteidlib_dotNetPINVOKE.PTEID_PDFSignature_isLandscapeFormat(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getOccupiedSectors(int page) {
    string ret = pteidlib_dotNetPINVOKE.PTEID_PDFSignature_getOccupiedSectors(swigCPtr, page);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// image_length is a separate argument; nothing here checks it against image_data.Length.
  /// </summary>
  public void setCustomImage(byte[] image_data, uint image_length) {
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_setCustomImage__SWIG_0(swigCPtr, image_data, image_length);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setCustomSealSize(uint width, uint height) {
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_setCustomSealSize(swigCPtr, width, height);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setCustomImage(PTEID_ByteArray image_data) {
    // getCPtr turns a null PTEID_ByteArray into a zero pointer rather than throwing.
    pteidlib_dotNetPINVOKE.PTEID_PDFSignature_setCustomImage__SWIG_1(swigCPtr, PTEID_ByteArray.getCPtr(image_data));
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getCertificateCitizenName() {
    string ret = pteidlib_dotNetPINVOKE.PTEID_PDFSignature_getCertificateCitizenName(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getCertificateCitizenID() {
    string ret = pteidlib_dotNetPINVOKE.PTEID_PDFSignature_getCertificateCitizenID(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
