/*
 * Declares the native entry points the wrappers call and the plumbing that turns native errors
 * into managed exceptions. Before the first native call, static setup registers a callback; when
 * native code reports an error, the callback stores a PTEID_Exception in a per-thread slot, and
 * each wrapper checks that slot right after its call and throws what it finds.
 * convertSigningDevice picks the managed wrapper for a native signing device by its reported type,
 * and ToUTF8 prepares strings for native code.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Entry points of the native library. Each extern's own name is the exported symbol.
/// </summary>
class pteidlib_dotNetPINVOKE {
  /// <summary>
  /// Every DllImport below names this library; since no extension is given, the runtime tries the
  /// platform's usual file name forms when it loads it.
  /// </summary>
  const string dll = "pteidlib_dotNet";

  /// <summary>
  /// Registers with the native side the callback that turns a native error code into a pending
  /// PTEID_Exception. The delegate is kept in a static field so the GC never collects it.
  /// </summary>
  protected class SWIGExceptionHelper {
    /// <summary>
    /// The native side calls back with a single int error code, so this signature must stay in step
    /// with the native callback type.
    /// </summary>
    public delegate void ExceptionDelegate(int code);
    static ExceptionDelegate pteidDelegate = new ExceptionDelegate(SetPendingPTEID_Exception);

    /// <summary>
    /// Native code keeps only a function pointer to the delegate, so the managed delegate must
    /// outlive every native call that may invoke it.
    /// </summary>
    [DllImport(dll)] public static extern void SWIGRegisterExceptionCallback_pteidlib_dotNet(ExceptionDelegate pteidDelegate);

    static void SetPendingPTEID_Exception(int code) {
      // Each reported error creates a new owned PTEID_Exception; Set overwrites any exception not
      // yet retrieved, so if one native call reports two errors, only the second is thrown.
      SWIGPendingException.Set(new PTEID_Exception(code));
    }

    /// <summary>
    /// A static constructor runs once, so the callback is registered a single time, on first use of
    /// SWIGExceptionHelper.
    /// </summary>
    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallback_pteidlib_dotNet(pteidDelegate);
    }
  }

  /// <summary>
  /// Creating this instance runs the helper's static constructor, so registration happens while
  /// pteidlib_dotNetPINVOKE initializes, before any of its externs can be called.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// The explicit static constructor makes the helper above run before the first native call.
  /// </summary>
  static pteidlib_dotNetPINVOKE() {
  }

  /// <summary>
  /// One pending exception per thread, set by the callback during a native call and thrown by the
  /// check that follows the call.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so the check after a call sees an error only if
    /// the callback ran on the thread that made that call.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException = null;

    /// <summary>
    /// True while an exception is stored; the wrappers read it right after each native call.
    /// </summary>
    public static bool Pending {
      get { return pendingException != null; }
    }

    public static void Set(Exception e) {
      pendingException = e;
    }

    /// <summary>
    /// Retrieve empties the slot before returning, so the next native call on this thread starts
    /// with nothing pending; it returns null when nothing was set.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }

  /// <summary>
  /// A null string stays null, so native code receives a null pointer; any other string gets a
  /// terminating zero byte.
  /// </summary>
  public static byte[] ToUTF8(string s) {
    // For example, "ab" becomes the three bytes 0x61 0x62 0x00, "é" becomes 0xC3 0xA9 0x00, and ""
    // becomes the single byte 0x00. A \0 inside s produces a zero byte ahead of the appended one.
    return (s == null) ? null : System.Text.Encoding.UTF8.GetBytes(s + "\0");
  }

  /// <summary>
  /// The card is wrapped as PTEID_Card, any other device as PTEID_SigningDeviceProxy. A null pointer
  /// gives null, so the caller's pending check throws the native error.
  /// </summary>
  public static PTEID_SigningDevice convertSigningDevice(IntPtr cPtr, bool owner) {
    if (cPtr == IntPtr.Zero) return null;
    // No managed wrapper exists yet, so the type is read through a HandleRef with a null wrapper
    // around the raw pointer; an error from this query is not checked here and stays pending for
    // the caller.
    int type = PTEID_SigningDeviceProxy_getDeviceType(new HandleRef(null, cPtr));
    // For example, a reported 0 equals CC and gives a PTEID_Card built on the pointer that
    // SWIGDowncast returns for that type; 1, or any other value, gives a PTEID_SigningDeviceProxy
    // on the original pointer. Both receive the caller's owner flag unchanged.
    if ((PTEID_SigningDeviceType)type == PTEID_SigningDeviceType.CC)
      return new PTEID_Card(PTEID_SigningDevice_SWIGDowncast(cPtr, type), owner);
    return new PTEID_SigningDeviceProxy(cPtr, owner);
  }

  [DllImport(dll)] public static extern IntPtr PTEID_SigningDevice_SWIGDowncast(IntPtr jarg1, int jarg2);

  /// <summary>
  /// The delete_ entry points free the native object behind the handle they receive. The Dispose
  /// methods call theirs only while swigCMemOwn is true, and they clear that flag first, so each
  /// owned object is deleted once.
  /// </summary>
  [DllImport(dll)] public static extern void delete_PTEID_Object(HandleRef jarg1);

  /// <summary>
  /// The PTEID_Exception constructor treats the pointer from new_PTEID_Exception as owned; GetError
  /// reads the stored code back through its handle.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr new_PTEID_Exception(int jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_Exception(HandleRef jarg1);
  [DllImport(dll)] public static extern int PTEID_Exception_GetError(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr new_PTEID_PACE_ERROR(int jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_PACE_ERROR(HandleRef jarg1);
  /// <summary>
  /// Upcast and downcast entry points take a raw IntPtr, not a HandleRef, so no managed wrapper is
  /// kept reachable during the call; whoever owns the pointer must keep it alive.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_PACE_ERROR_SWIGUpcast(IntPtr jarg1);

  /// <summary>
  /// The managed array is passed only for the length of the call, together with the count of bytes
  /// to take, so that count must not exceed the array's length.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr new_PTEID_ByteArray(byte[] jarg1, uint jarg2);
  [DllImport(dll)] public static extern void delete_PTEID_ByteArray(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_ByteArray_Size(HandleRef jarg1);
  /// <summary>
  /// Returns a raw pointer, from which PTEID_ByteArray.GetBytes copies Size() bytes into a managed
  /// array straight after the call.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_ByteArray_GetBytes(HandleRef jarg1);

  [DllImport(dll)] public static extern void delete_PTEID_Certificate(HandleRef jarg1);
  [DllImport(dll)] public static extern string PTEID_Certificate_getOwnerName(HandleRef jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_Certificates(HandleRef jarg1);
  [DllImport(dll)] public static extern int PTEID_Certificates_countAll(HandleRef jarg1);

  /// <summary>
  /// Takes no handle and returns the factory pointer that the getSigningDevice variants below act
  /// on.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceFactory_instance();
  /// <summary>
  /// The numbered variants take two, one or no bools after the factory handle; each returns a raw
  /// IntPtr that has no managed wrapper yet.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceFactory_getSigningDevice__SWIG_0(HandleRef jarg1, bool jarg2, bool jarg3);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceFactory_getSigningDevice__SWIG_1(HandleRef jarg1, bool jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceFactory_getSigningDevice__SWIG_2(HandleRef jarg1);

  /// <summary>
  /// Every card entry point takes the card handle as its first argument, except the pointer
  /// conversions, which take a raw IntPtr.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_Card_SWIGUpcast(IntPtr jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_Card(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_PTEID_SigningDevice_GetInterfaceCPtr(IntPtr jarg1);
  [DllImport(dll)] public static extern int PTEID_Card_getType(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_sendAPDU(HandleRef jarg1, HandleRef jarg2);
  /// <summary>
  /// __SWIG_0 and __SWIG_1 take the data handle with and without a trailing bool, and __SWIG_2 and
  /// __SWIG_3 add an int before it; SignSHA256 has only the first two shapes.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_Card_Sign__SWIG_0(HandleRef jarg1, HandleRef jarg2, bool jarg3);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_Sign__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_SignSHA256__SWIG_0(HandleRef jarg1, HandleRef jarg2, bool jarg3);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_SignSHA256__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_Sign__SWIG_2(HandleRef jarg1, HandleRef jarg2, int jarg3, bool jarg4);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_Sign__SWIG_3(HandleRef jarg1, HandleRef jarg2, int jarg3);
  /// <summary>
  /// These take a byte[], an IntPtr[] and a uint count. A C array carries no length, so the count
  /// is how the native side learns how many pointers to read. The Individual forms return nothing;
  /// the others return a pointer.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_Card_SignXades__SWIG_0(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4, int jarg5);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_SignXades__SWIG_1(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_SignXadesT(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_SignXadesA(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern void PTEID_Card_SignXadesIndividual(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern void PTEID_Card_SignXadesTIndividual(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern void PTEID_Card_SignXadesAIndividual(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  /// <summary>
  /// SignASiC returns nothing, so its failures surface only through the pending exception.
  /// </summary>
  [DllImport(dll)] public static extern void PTEID_Card_SignASiC__SWIG_0(HandleRef jarg1, byte[] jarg2, int jarg3);
  [DllImport(dll)] public static extern void PTEID_Card_SignASiC__SWIG_1(HandleRef jarg1, byte[] jarg2);
  /// <summary>
  /// SignPDF returns an int. After the second handle, __SWIG_0 takes two ints and a bool and
  /// __SWIG_1 an int and two doubles, the same shapes as the two SignPDF overloads of
  /// PTEID_SigningDevice.
  /// </summary>
  [DllImport(dll)] public static extern int PTEID_Card_SignPDF__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, bool jarg5, byte[] jarg6, byte[] jarg7, byte[] jarg8);
  [DllImport(dll)] public static extern int PTEID_Card_SignPDF__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, double jarg5, byte[] jarg6, byte[] jarg7, byte[] jarg8);
  /// <summary>
  /// Certificate getters return raw pointers; whether a wrapper built on one owns the native
  /// certificate depends on the flag its caller passes.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getCertificates(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getCert(HandleRef jarg1, int jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getRoot(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getCA(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getSignature(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getAuthentication(HandleRef jarg1);
  /// <summary>
  /// Returns the device type as an int: 0 for CC, 1 for CMD.
  /// </summary>
  [DllImport(dll)] public static extern int PTEID_Card_getDeviceType(HandleRef jarg1);
  /// <summary>
  /// readFile has three forms, with two, one or no uint after the byte[]; writeFile takes a second
  /// handle and an optional trailing uint, and returns a bool.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_Card_readFile__SWIG_0(HandleRef jarg1, byte[] jarg2, uint jarg3, uint jarg4);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_readFile__SWIG_1(HandleRef jarg1, byte[] jarg2, uint jarg3);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_readFile__SWIG_2(HandleRef jarg1, byte[] jarg2);
  /// <summary>
  /// bool results and parameters use the default marshaling, a 4-byte value on the native side, so
  /// the native declarations must use that width.
  /// </summary>
  [DllImport(dll)] public static extern bool PTEID_Card_writeFile__SWIG_0(HandleRef jarg1, byte[] jarg2, HandleRef jarg3, uint jarg4);
  [DllImport(dll)] public static extern bool PTEID_Card_writeFile__SWIG_1(HandleRef jarg1, byte[] jarg2, HandleRef jarg3);
  [DllImport(dll)] public static extern void PTEID_Card_initPaceAuthentication(HandleRef jarg1, byte[] jarg2, uint jarg3, int jarg4);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getPin(HandleRef jarg1, uint jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getPhoto(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Card_getICAOCard(HandleRef jarg1);

  /// <summary>
  /// The proxy entry points mirror the card's signing and certificate calls, with
  /// PTEID_SigningDeviceProxy in place of PTEID_Card, but have no card-only calls such as readFile,
  /// sendAPDU or getPin.
  /// </summary>
  [DllImport(dll)] public static extern void delete_PTEID_SigningDeviceProxy(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_PTEID_SigningDevice_GetInterfaceCPtr(IntPtr jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_Sign__SWIG_0(HandleRef jarg1, HandleRef jarg2, bool jarg3);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_Sign__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_SignSHA256__SWIG_0(HandleRef jarg1, HandleRef jarg2, bool jarg3);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_SignSHA256__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_SignXades__SWIG_0(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4, int jarg5);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_SignXades__SWIG_1(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_SignXadesT(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_SignXadesA(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern void PTEID_SigningDeviceProxy_SignXadesIndividual(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern void PTEID_SigningDeviceProxy_SignXadesTIndividual(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern void PTEID_SigningDeviceProxy_SignXadesAIndividual(HandleRef jarg1, byte[] jarg2, IntPtr[] jarg3, uint jarg4);
  [DllImport(dll)] public static extern void PTEID_SigningDeviceProxy_SignASiC__SWIG_0(HandleRef jarg1, byte[] jarg2, int jarg3);
  [DllImport(dll)] public static extern void PTEID_SigningDeviceProxy_SignASiC__SWIG_1(HandleRef jarg1, byte[] jarg2);
  [DllImport(dll)] public static extern int PTEID_SigningDeviceProxy_SignPDF__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, bool jarg5, byte[] jarg6, byte[] jarg7, byte[] jarg8);
  [DllImport(dll)] public static extern int PTEID_SigningDeviceProxy_SignPDF__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, double jarg4, double jarg5, byte[] jarg6, byte[] jarg7, byte[] jarg8);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_getCertificates(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_getCert(HandleRef jarg1, int jarg2);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_getRoot(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_getCA(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_getSignature(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_SigningDeviceProxy_getAuthentication(HandleRef jarg1);
  /// <summary>
  /// convertSigningDevice calls this on every non-null signing device pointer, card or not, to read
  /// its type before it picks a wrapper.
  /// </summary>
  [DllImport(dll)] public static extern int PTEID_SigningDeviceProxy_getDeviceType(HandleRef jarg1);

  [DllImport(dll)] public static extern void delete_PTEID_PDFSignature(HandleRef jarg1);
  /// <summary>
  /// PTEID_PDFSignature has two native constructors, one with no argument and one taking a byte[].
  /// </summary>
  [DllImport(dll)] public static extern IntPtr new_PTEID_PDFSignature__SWIG_0();
  [DllImport(dll)] public static extern IntPtr new_PTEID_PDFSignature__SWIG_1(byte[] jarg1);
  /// <summary>
  /// These setters return nothing, so their errors surface only as pending exceptions;
  /// setSignatureLevel takes its level as an int.
  /// </summary>
  [DllImport(dll)] public static extern void PTEID_PDFSignature_setFileSigning(HandleRef jarg1, byte[] jarg2);
  [DllImport(dll)] public static extern void PTEID_PDFSignature_addToBatchSigning__SWIG_0(HandleRef jarg1, byte[] jarg2);
  [DllImport(dll)] public static extern void PTEID_PDFSignature_addToBatchSigning__SWIG_1(HandleRef jarg1, byte[] jarg2, bool jarg3);
  [DllImport(dll)] public static extern int PTEID_PDFSignature_getPageCount(HandleRef jarg1);
  [DllImport(dll)] public static extern int PTEID_PDFSignature_getOtherPageCount(HandleRef jarg1, byte[] jarg2);
  [DllImport(dll)] public static extern void PTEID_PDFSignature_enableTimestamp(HandleRef jarg1);
  [DllImport(dll)] public static extern void PTEID_PDFSignature_setSignatureLevel(HandleRef jarg1, int jarg2);
  [DllImport(dll)] public static extern void PTEID_PDFSignature_enableSmallSignatureFormat(HandleRef jarg1);
  [DllImport(dll)] public static extern bool PTEID_PDFSignature_isLandscapeFormat(HandleRef jarg1);
  [DllImport(dll)] public static extern string PTEID_PDFSignature_getOccupiedSectors(HandleRef jarg1, int jarg2);
  /// <summary>
  /// setCustomImage has one form taking a byte[] with a uint length and another taking a second
  /// handle.
  /// </summary>
  [DllImport(dll)] public static extern void PTEID_PDFSignature_setCustomImage__SWIG_0(HandleRef jarg1, byte[] jarg2, uint jarg3);
  [DllImport(dll)] public static extern void PTEID_PDFSignature_setCustomSealSize(HandleRef jarg1, uint jarg2, uint jarg3);
  [DllImport(dll)] public static extern void PTEID_PDFSignature_setCustomImage__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport(dll)] public static extern string PTEID_PDFSignature_getCertificateCitizenName(HandleRef jarg1);
  [DllImport(dll)] public static extern string PTEID_PDFSignature_getCertificateCitizenID(HandleRef jarg1);

  /// <summary>
  /// The _get functions read constants without any handle, while the remaining PIN calls act on a
  /// PIN handle.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_Pin_SWIGUpcast(IntPtr jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_Pin(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_Pin_AUTH_PIN_get();
  [DllImport(dll)] public static extern uint PTEID_Pin_SIGN_PIN_get();
  [DllImport(dll)] public static extern uint PTEID_Pin_ADDR_PIN_get();
  [DllImport(dll)] public static extern uint PTEID_Pin_getIndex(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_Pin_getType(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_Pin_getId(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_Pin_getPinRef(HandleRef jarg1);
  [DllImport(dll)] public static extern int PTEID_Pin_getUsageCode(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_Pin_getFlags(HandleRef jarg1);
  [DllImport(dll)] public static extern string PTEID_Pin_getLabel(HandleRef jarg1);
  [DllImport(dll)] public static extern string PTEID_Pin_getLabelById(HandleRef jarg1, uint jarg2);
  /// <summary>
  /// A ref uint parameter passes the caller's variable by address, so native code can write a value
  /// back into it during the call.
  /// </summary>
  [DllImport(dll)] public static extern bool PTEID_Pin_unlockPin(HandleRef jarg1, byte[] jarg2, byte[] jarg3, ref uint jarg4, uint jarg5);
  [DllImport(dll)] public static extern int PTEID_Pin_UNBLOCK_FLAG_NEW_PIN_get();
  [DllImport(dll)] public static extern int PTEID_Pin_UNBLOCK_FLAG_PUK_MERGE_get();
  [DllImport(dll)] public static extern int PTEID_Pin_getTriesLeft(HandleRef jarg1);
  [DllImport(dll)] public static extern bool PTEID_Pin_isVerified(HandleRef jarg1);
  [DllImport(dll)] public static extern bool PTEID_Pin_verifyPin__SWIG_0(HandleRef jarg1);
  /// <summary>
  /// verifyPin and changePin each have four forms: __SWIG_0 takes only the PIN handle, and from
  /// __SWIG_1 on each form drops one more trailing argument.
  /// </summary>
  [DllImport(dll)] public static extern bool PTEID_Pin_verifyPin__SWIG_1(HandleRef jarg1, byte[] jarg2, ref uint jarg3, bool jarg4, HandleRef jarg5);
  [DllImport(dll)] public static extern bool PTEID_Pin_verifyPin__SWIG_2(HandleRef jarg1, byte[] jarg2, ref uint jarg3, bool jarg4);
  [DllImport(dll)] public static extern bool PTEID_Pin_verifyPin__SWIG_3(HandleRef jarg1, byte[] jarg2, ref uint jarg3);
  [DllImport(dll)] public static extern bool PTEID_Pin_changePin__SWIG_0(HandleRef jarg1);
  [DllImport(dll)] public static extern bool PTEID_Pin_changePin__SWIG_1(HandleRef jarg1, byte[] jarg2, byte[] jarg3, ref uint jarg4, byte[] jarg5, bool jarg6, HandleRef jarg7);
  [DllImport(dll)] public static extern bool PTEID_Pin_changePin__SWIG_2(HandleRef jarg1, byte[] jarg2, byte[] jarg3, ref uint jarg4, byte[] jarg5, bool jarg6);
  [DllImport(dll)] public static extern bool PTEID_Pin_changePin__SWIG_3(HandleRef jarg1, byte[] jarg2, byte[] jarg3, ref uint jarg4, byte[] jarg5);

  [DllImport(dll)] public static extern IntPtr PTEID_Photo_SWIGUpcast(IntPtr jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_Photo(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Photo_getphotoRAW(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Photo_getphoto(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Photo_getphotoCbeff(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Photo_getphotoFacialrechdr(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Photo_getphotoFacialinfo(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_Photo_getphotoImageinfo(HandleRef jarg1);

  /// <summary>
  /// ICAO_Card covers data group access: listing available groups, the document report, PACE or BAC
  /// setup, and reading a group raw or as DG1, DG2, DG3 or DG11.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr ICAO_Card_SWIGUpcast(IntPtr jarg1);
  [DllImport(dll)] public static extern void delete_ICAO_Card(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr ICAO_Card_getAvailableDatagroups(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr ICAO_Card_GetDocumentReport(HandleRef jarg1);
  [DllImport(dll)] public static extern void ICAO_Card_initPaceAuthentication(HandleRef jarg1, byte[] jarg2, uint jarg3, int jarg4);
  [DllImport(dll)] public static extern void ICAO_Card_initBACAuthentication(HandleRef jarg1, byte[] jarg2);
  /// <summary>
  /// The data group id crosses as an int, as in getDataGroupReport, so DG11 is passed as 11.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr ICAO_Card_readDatagroupRaw(HandleRef jarg1, int jarg2);
  [DllImport(dll)] public static extern IntPtr ICAO_Card_readDataGroup1(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr ICAO_Card_readDataGroup2(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr ICAO_Card_readDataGroup3(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr ICAO_Card_readDataGroup11(HandleRef jarg1);
  [DllImport(dll)] public static extern void ICAO_Card_loadMasterList(HandleRef jarg1, byte[] jarg2);
  [DllImport(dll)] public static extern void ICAO_Card_resetCardState(HandleRef jarg1);

  /// <summary>
  /// The vectors report their size as a uint, which the Count properties cast to int;
  /// VectorDataGroupID_getitem returns each id as an int for the indexer to cast.
  /// </summary>
  [DllImport(dll)] public static extern void delete_VectorDataGroupID(HandleRef jarg1);
  [DllImport(dll)] public static extern uint VectorDataGroupID_size(HandleRef jarg1);
  [DllImport(dll)] public static extern int VectorDataGroupID_getitem(HandleRef jarg1, int jarg2);
  [DllImport(dll)] public static extern void delete_VectorBiometricInformationDG3(HandleRef jarg1);
  [DllImport(dll)] public static extern uint VectorBiometricInformationDG3_size(HandleRef jarg1);
  /// <summary>
  /// getData returns a raw pointer that PTEID_RawDataGroup wraps without taking ownership.
  /// </summary>
  [DllImport(dll)] public static extern void delete_PTEID_RawDataGroup(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_RawDataGroup_getData(HandleRef jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_DataGroupReport(HandleRef jarg1);
  [DllImport(dll)] public static extern bool PTEID_DataGroupReport_isVerified(HandleRef jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_DocumentReport(HandleRef jarg1);
  /// <summary>
  /// IntPtr.Zero from this call is what getDataGroupReport turns into null.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_DocumentReport_getDataGroupReport(HandleRef jarg1, int jarg2);
  [DllImport(dll)] public static extern void delete_PTEID_BaseDGReport(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_BaseDGReport_GetReport(HandleRef jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_ICAO_DG1(HandleRef jarg1);
  [DllImport(dll)] public static extern string PTEID_ICAO_DG1_documentNumber(HandleRef jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_ICAO_DG2(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_ICAO_DG2_numberOfbiometrics(HandleRef jarg1);
  /// <summary>
  /// Besides an upcast, DG3 has a biometric count, the record vector and a report getter, while
  /// DG1, DG2 and DG11 each have a single accessor.
  /// </summary>
  [DllImport(dll)] public static extern IntPtr PTEID_ICAO_DG3_SWIGUpcast(IntPtr jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_ICAO_DG3(HandleRef jarg1);
  [DllImport(dll)] public static extern uint PTEID_ICAO_DG3_numberOfbiometrics(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_ICAO_DG3_biometricInformation(HandleRef jarg1);
  [DllImport(dll)] public static extern IntPtr PTEID_ICAO_DG3_GetReport(HandleRef jarg1);
  [DllImport(dll)] public static extern void delete_PTEID_ICAO_DG11(HandleRef jarg1);
  [DllImport(dll)] public static extern string PTEID_ICAO_DG11_fullName(HandleRef jarg1);
}

}
