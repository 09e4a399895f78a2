/*
 * Wraps a native card handle so .NET code can query the card, send raw APDUs, sign data and XAdES,
 * ASiC or PDF documents, read and write card files, and fetch certificates, PINs, the photo and an
 * ICAO view. Each public method converts its arguments first: strings become UTF-8 byte arrays,
 * enums become ints, and other wrappers become HandleRefs through getCPtr. It then calls one
 * pteidlib_dotNetPINVOKE entry with swigCPtr and rethrows any exception the native side left
 * pending before returning. The only state is swigCPtr plus the inherited ownership flag, and once
 * Dispose clears the handle, later calls pass a zero handle to the native layer.
 */
using System;
using System.Runtime.InteropServices;

namespace pt.galvetor.eid {

/// <summary>
/// Implements PTEID_SigningDevice explicitly through GetInterfaceCPtr, so the same native card can
/// be passed to code that expects a signing device.
/// </summary>
public class PTEID_Card : PTEID_Object, PTEID_SigningDevice {
  /// <summary>
  /// Native card pointer held as a HandleRef tied to this wrapper, so the garbage collector cannot
  /// collect the wrapper while a native call that uses it is running; Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer as converted by PTEID_Card_SWIGUpcast, while swigCPtr
  /// keeps the unconverted card pointer; cMemoryOwn decides whether Dispose deletes the native
  /// card.
  /// </summary>
  internal PTEID_Card(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.PTEID_Card_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass a card to native calls; a null card becomes a zero handle instead of
  /// causing a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(PTEID_Card obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking on the instance keeps two concurrent Dispose calls from both reaching
    // delete_PTEID_Card.
    lock(this) {
      // A zero handle means this wrapper has already released its pointer, so repeated calls skip
      // straight to base.Dispose.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The ownership flag is cleared before the delete, so the native card is deleted at most
          // once through this wrapper.
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_PTEID_Card(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the card, so a non-owning wrapper
        // also stops referring to it.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs inside the same lock, after this class has released its own pointer.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Hidden from editor completion. It supplies the pointer native code needs when this card is
  /// used as a PTEID_SigningDevice, obtained by converting swigCPtr.Handle on the native side.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef PTEID_SigningDevice.GetInterfaceCPtr() {
    return new HandleRef(this, pteidlib_dotNetPINVOKE.PTEID_Card_PTEID_SigningDevice_GetInterfaceCPtr(swigCPtr.Handle));
  }

  public virtual PTEID_CardType getType() {
    // The native result is a plain int, and the cast at the return does not check that it is a
    // defined PTEID_CardType member.
    int ret = pteidlib_dotNetPINVOKE.PTEID_Card_getType(swigCPtr);
    // Every method follows this pattern: the native call records an error instead of throwing
    // across the boundary, and this check turns it into a .NET exception before the result is
    // used.
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return (PTEID_CardType)ret;
  }

  public virtual PTEID_ByteArray sendAPDU(PTEID_ByteArray cmd) {
    // cmd is passed as its native handle through getCPtr, so a null cmd becomes a zero handle. The
    // reply is wrapped with its ownership flag set to true.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_sendAPDU(swigCPtr, PTEID_ByteArray.getCPtr(cmd)), true);
    // If an error is pending, the reply wrapper already built is dropped and the exception is
    // thrown instead.
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray Sign(PTEID_ByteArray data, bool signatureKey) {
    // signatureKey is passed straight to the native call; the overload without it uses a separate
    // entry point, so the key choice it makes is decided natively.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_Sign__SWIG_0(swigCPtr, PTEID_ByteArray.getCPtr(data), signatureKey), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray Sign(PTEID_ByteArray data) {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_Sign__SWIG_1(swigCPtr, PTEID_ByteArray.getCPtr(data)), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray SignSHA256(PTEID_ByteArray data, bool signatureKey) {
    // Same shape as Sign but routed to the SHA-256 native entries; the two overloads differ only
    // in whether signatureKey is supplied.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_SignSHA256__SWIG_0(swigCPtr, PTEID_ByteArray.getCPtr(data), signatureKey), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray SignSHA256(PTEID_ByteArray data) {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_SignSHA256__SWIG_1(swigCPtr, PTEID_ByteArray.getCPtr(data)), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray Sign(PTEID_ByteArray data, PTEID_RSAPaddingType paddingType, bool signatureKey) {
    // paddingType is sent as its int enum value, together with signatureKey.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_Sign__SWIG_2(swigCPtr, PTEID_ByteArray.getCPtr(data), (int)paddingType, signatureKey), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray Sign(PTEID_ByteArray data, PTEID_RSAPaddingType paddingType) {
    // Same as the padded overload above, minus signatureKey, through its own native entry.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_Sign__SWIG_3(swigCPtr, PTEID_ByteArray.getCPtr(data), (int)paddingType), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray SignXades(string output_path, string[] paths, uint n_paths, PTEID_SignatureLevel level) {
    // Each path is converted to UTF-8 and pinned, so the native side receives an array of
    // addresses that cannot move during the call. paths.Length alone decides how many entries are
    // pinned and later freed, while n_paths is passed through as given. A null paths throws
    // NullReferenceException before any native call.
    byte[] utf8_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);IntPtr[] intPtr_paths = new IntPtr[paths.Length]; GCHandle[] gcHandle_paths = new GCHandle[paths.Length]; for (int i = 0; i < paths.Length; i++) { gcHandle_paths[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned); intPtr_paths[i] = gcHandle_paths[i].AddrOfPinnedObject(); }try {
    // level goes over as its int value, and the result is wrapped with its ownership flag set to
    // true.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_SignXades__SWIG_0(swigCPtr, utf8_output_path, intPtr_paths, n_paths, (int)level), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
    } finally { for (int i = 0; i < paths.Length; i++) gcHandle_paths[i].Free(); }}

  public virtual PTEID_ByteArray SignXades(string output_path, string[] paths, uint n_paths) {
    // Same pinning and release as the overload with level, calling the native entry that takes no
    // level argument.
    byte[] utf8_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);IntPtr[] intPtr_paths = new IntPtr[paths.Length]; GCHandle[] gcHandle_paths = new GCHandle[paths.Length]; for (int i = 0; i < paths.Length; i++) { gcHandle_paths[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned); intPtr_paths[i] = gcHandle_paths[i].AddrOfPinnedObject(); }try {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_SignXades__SWIG_1(swigCPtr, utf8_output_path, intPtr_paths, n_paths), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
    } finally { for (int i = 0; i < paths.Length; i++) gcHandle_paths[i].Free(); }}

  public virtual PTEID_ByteArray SignXadesT(string output_path, string[] paths, uint n_paths) {
    // Same marshalling and pin release as SignXades, through the PTEID_Card_SignXadesT entry
    // point.
    byte[] utf8_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);IntPtr[] intPtr_paths = new IntPtr[paths.Length]; GCHandle[] gcHandle_paths = new GCHandle[paths.Length]; for (int i = 0; i < paths.Length; i++) { gcHandle_paths[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned); intPtr_paths[i] = gcHandle_paths[i].AddrOfPinnedObject(); }try {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_SignXadesT(swigCPtr, utf8_output_path, intPtr_paths, n_paths), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
    } finally { for (int i = 0; i < paths.Length; i++) gcHandle_paths[i].Free(); }}

  public virtual PTEID_ByteArray SignXadesA(string output_path, string[] paths, uint n_paths) {
    // Same marshalling and pin release as SignXades, through the PTEID_Card_SignXadesA entry
    // point.
    byte[] utf8_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);IntPtr[] intPtr_paths = new IntPtr[paths.Length]; GCHandle[] gcHandle_paths = new GCHandle[paths.Length]; for (int i = 0; i < paths.Length; i++) { gcHandle_paths[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned); intPtr_paths[i] = gcHandle_paths[i].AddrOfPinnedObject(); }try {
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_SignXadesA(swigCPtr, utf8_output_path, intPtr_paths, n_paths), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
    } finally { for (int i = 0; i < paths.Length; i++) gcHandle_paths[i].Free(); }}

  public virtual void SignXadesIndividual(string output_path, string[] paths, uint n_paths) {
    // Uses the same pinned-path marshalling as SignXades, but the native call returns nothing, so
    // success shows only as the absence of a pending exception.
    byte[] utf8_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);IntPtr[] intPtr_paths = new IntPtr[paths.Length]; GCHandle[] gcHandle_paths = new GCHandle[paths.Length]; for (int i = 0; i < paths.Length; i++) { gcHandle_paths[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned); intPtr_paths[i] = gcHandle_paths[i].AddrOfPinnedObject(); }try {
    pteidlib_dotNetPINVOKE.PTEID_Card_SignXadesIndividual(swigCPtr, utf8_output_path, intPtr_paths, n_paths);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    } finally { for (int i = 0; i < paths.Length; i++) gcHandle_paths[i].Free(); }}

  public virtual void SignXadesTIndividual(string output_path, string[] paths, uint n_paths) {
    // Same pattern as SignXadesIndividual, through the PTEID_Card_SignXadesTIndividual entry.
    byte[] utf8_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);IntPtr[] intPtr_paths = new IntPtr[paths.Length]; GCHandle[] gcHandle_paths = new GCHandle[paths.Length]; for (int i = 0; i < paths.Length; i++) { gcHandle_paths[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned); intPtr_paths[i] = gcHandle_paths[i].AddrOfPinnedObject(); }try {
    pteidlib_dotNetPINVOKE.PTEID_Card_SignXadesTIndividual(swigCPtr, utf8_output_path, intPtr_paths, n_paths);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    } finally { for (int i = 0; i < paths.Length; i++) gcHandle_paths[i].Free(); }}

  public virtual void SignXadesAIndividual(string output_path, string[] paths, uint n_paths) {
    // Same pattern as SignXadesIndividual, through the PTEID_Card_SignXadesAIndividual entry.
    byte[] utf8_output_path = pteidlib_dotNetPINVOKE.ToUTF8(output_path);IntPtr[] intPtr_paths = new IntPtr[paths.Length]; GCHandle[] gcHandle_paths = new GCHandle[paths.Length]; for (int i = 0; i < paths.Length; i++) { gcHandle_paths[i] = GCHandle.Alloc(pteidlib_dotNetPINVOKE.ToUTF8(paths[i]), GCHandleType.Pinned); intPtr_paths[i] = gcHandle_paths[i].AddrOfPinnedObject(); }try {
    pteidlib_dotNetPINVOKE.PTEID_Card_SignXadesAIndividual(swigCPtr, utf8_output_path, intPtr_paths, n_paths);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    } finally { for (int i = 0; i < paths.Length; i++) gcHandle_paths[i].Free(); }}

  public virtual void SignASiC(string path, PTEID_SignatureLevel level) {
    // A single path goes over as a UTF-8 byte array passed directly as an argument, so no GCHandle
    // pinning is done here, unlike the multi-path methods.
    byte[] utf8_path = pteidlib_dotNetPINVOKE.ToUTF8(path);
    pteidlib_dotNetPINVOKE.PTEID_Card_SignASiC__SWIG_0(swigCPtr, utf8_path, (int)level);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SignASiC(string path) {
    // Same as the overload above, without a level, through its own native entry.
    byte[] utf8_path = pteidlib_dotNetPINVOKE.ToUTF8(path);
    pteidlib_dotNetPINVOKE.PTEID_Card_SignASiC__SWIG_1(swigCPtr, utf8_path);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual int SignPDF(PTEID_PDFSignature sig_handler, int page, int page_sector, bool is_landscape, string location, string reason, string outfile_path) {
    // location, reason and outfile_path are all converted to UTF-8 before the call, and
    // sig_handler is passed by handle through getCPtr.
    byte[] utf8_location = pteidlib_dotNetPINVOKE.ToUTF8(location);byte[] utf8_reason = pteidlib_dotNetPINVOKE.ToUTF8(reason);byte[] utf8_outfile_path = pteidlib_dotNetPINVOKE.ToUTF8(outfile_path);
    // This overload places the signature by page_sector and is_landscape, while the other overload
    // uses coord_x and coord_y. The int result comes back from native code unchanged.
    int ret = pteidlib_dotNetPINVOKE.PTEID_Card_SignPDF__SWIG_0(swigCPtr, PTEID_PDFSignature.getCPtr(sig_handler), page, page_sector, is_landscape, utf8_location, utf8_reason, utf8_outfile_path);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int SignPDF(PTEID_PDFSignature sig_handler, int page, double coord_x, double coord_y, string location, string reason, string outfile_path) {
    byte[] utf8_location = pteidlib_dotNetPINVOKE.ToUTF8(location);byte[] utf8_reason = pteidlib_dotNetPINVOKE.ToUTF8(reason);byte[] utf8_outfile_path = pteidlib_dotNetPINVOKE.ToUTF8(outfile_path);
    // Position is given as two doubles instead of a sector number; the other arguments are
    // marshalled the same way as in the sector overload.
    int ret = pteidlib_dotNetPINVOKE.PTEID_Card_SignPDF__SWIG_1(swigCPtr, PTEID_PDFSignature.getCPtr(sig_handler), page, coord_x, coord_y, utf8_location, utf8_reason, utf8_outfile_path);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificates getCertificates() {
    // Unlike the byte-array results, the returned wrapper has its ownership flag set to false, the
    // same flag getPin passes for PIN objects that stay with the card.
    PTEID_Certificates ret = new PTEID_Certificates(pteidlib_dotNetPINVOKE.PTEID_Card_getCertificates(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getCert(PTEID_CertifType type) {
    // type is sent as its int enum value, and the certificate wrapper is built with its ownership
    // flag set to false.
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_Card_getCert(swigCPtr, (int)type), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getRoot() {
    // This getter and the three after it differ only in which native entry they call, and each
    // wraps its result with the ownership flag false.
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_Card_getRoot(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getCA() {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_Card_getCA(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getSignature() {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_Card_getSignature(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Certificate getAuthentication() {
    PTEID_Certificate ret = new PTEID_Certificate(pteidlib_dotNetPINVOKE.PTEID_Card_getAuthentication(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_SigningDeviceType getDeviceType() {
    // Cast from int like getType, without checking that the value is a defined
    // PTEID_SigningDeviceType member.
    int ret = pteidlib_dotNetPINVOKE.PTEID_Card_getDeviceType(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return (PTEID_SigningDeviceType)ret;
  }

  public virtual PTEID_ByteArray readFile(string fileID, uint ulOffset, uint ulMaxLength) {
    byte[] utf8_fileID = pteidlib_dotNetPINVOKE.ToUTF8(fileID);
    // ulOffset and ulMaxLength go straight to the native read. The shorter overloads call distinct
    // entries, so the offset or length they omit is chosen natively. The data comes back wrapped
    // with its ownership flag set to true.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_readFile__SWIG_0(swigCPtr, utf8_fileID, ulOffset, ulMaxLength), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray readFile(string fileID, uint ulOffset) {
    byte[] utf8_fileID = pteidlib_dotNetPINVOKE.ToUTF8(fileID);
    // Same as the full readFile, without ulMaxLength.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_readFile__SWIG_1(swigCPtr, utf8_fileID, ulOffset), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ByteArray readFile(string fileID) {
    byte[] utf8_fileID = pteidlib_dotNetPINVOKE.ToUTF8(fileID);
    // Same as the full readFile, with only the file identifier.
    PTEID_ByteArray ret = new PTEID_ByteArray(pteidlib_dotNetPINVOKE.PTEID_Card_readFile__SWIG_2(swigCPtr, utf8_fileID), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool writeFile(string fileID, PTEID_ByteArray oData, uint ulOffset) {
    byte[] utf8_fileID = pteidlib_dotNetPINVOKE.ToUTF8(fileID);
    // Returns the native bool result directly, but a pending exception takes precedence over it.
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Card_writeFile__SWIG_0(swigCPtr, utf8_fileID, PTEID_ByteArray.getCPtr(oData), ulOffset);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool writeFile(string fileID, PTEID_ByteArray oData) {
    byte[] utf8_fileID = pteidlib_dotNetPINVOKE.ToUTF8(fileID);
    // Same as the overload above, without ulOffset, through its own native entry.
    bool ret = pteidlib_dotNetPINVOKE.PTEID_Card_writeFile__SWIG_1(swigCPtr, utf8_fileID, PTEID_ByteArray.getCPtr(oData));
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void initPaceAuthentication(string secret, uint length, PTEID_CardPaceSecretType secretType) {
    byte[] utf8_secret = pteidlib_dotNetPINVOKE.ToUTF8(secret);
    // length is passed separately and is not derived from secret or its UTF-8 bytes; secretType
    // goes over as its int value.
    pteidlib_dotNetPINVOKE.PTEID_Card_initPaceAuthentication(swigCPtr, utf8_secret, length, (int)secretType);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// pinRef is PTEID_Pin.AUTH_PIN, SIGN_PIN or ADDR_PIN. The PIN stays owned by the card.
  /// </summary>
  public virtual PTEID_Pin getPin(uint pinRef) {
    // pinRef is passed to the native lookup without any check on this side.
    PTEID_Pin ret = new PTEID_Pin(pteidlib_dotNetPINVOKE.PTEID_Card_getPin(swigCPtr, pinRef), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_Photo getPhoto() {
    // The photo wrapper is built with its ownership flag set to false, like the certificate
    // getters.
    PTEID_Photo ret = new PTEID_Photo(pteidlib_dotNetPINVOKE.PTEID_Card_getPhoto(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ICAO_Card getICAOCard() {
    // Returns an ICAO_Card wrapper around the pointer the native card gives back, with its
    // ownership flag set to false.
    ICAO_Card ret = new ICAO_Card(pteidlib_dotNetPINVOKE.PTEID_Card_getICAOCard(swigCPtr), false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
