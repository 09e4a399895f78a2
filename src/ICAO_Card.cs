/*
 * Wraps a native ICAO card object behind a managed handle and forwards each call to the
 * pteidlib_dotNetPINVOKE bridge. Every wrapper passes swigCPtr to a native entry point, then
 * checks SWIGPendingException and rethrows any error the native side recorded before returning.
 * String arguments are converted to UTF-8 byte arrays first. Report and datagroup objects are
 * wrapped with cMemoryOwn false, so those wrappers are not marked as owning their native objects,
 * while the datagroup ID list is created as owning. Dispose deletes the native card only when this
 * wrapper owns it.
 */
namespace pt.galvetor.eid {
using System;
using System.Runtime.InteropServices;

public class ICAO_Card : PTEID_Object {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer returned by ICAO_Card_SWIGUpcast, while swigCPtr keeps the
  /// original pointer for ICAO_Card entry points; cMemoryOwn decides whether Dispose deletes the
  /// native object.
  /// </summary>
  internal ICAO_Card(IntPtr cPtr, bool cMemoryOwn) : base(pteidlib_dotNetPINVOKE.ICAO_Card_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ICAO_Card obj) {
    // A null card maps to a zero handle instead of throwing, so the native side receives a null
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking on the instance serializes disposal, and the zero-handle check makes a second
    // Dispose skip deletion.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deleting, so this wrapper can never issue the delete
          // twice.
          swigCMemOwn = false;
          pteidlib_dotNetPINVOKE.delete_ICAO_Card(swigCPtr);
        }
        // The handle is zeroed even when the memory was not owned, so later method calls pass a
        // zero pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Base disposal runs inside the same lock, after this class has released its handle.
      base.Dispose(disposing);
    }
  }

  public virtual VectorDataGroupID getAvailableDatagroups() {
    VectorDataGroupID ret = new VectorDataGroupID(pteidlib_dotNetPINVOKE.ICAO_Card_getAvailableDatagroups(swigCPtr), true);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_DocumentReport GetDocumentReport() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_GetDocumentReport(swigCPtr);
    // A zero native pointer becomes null; a non-null report wrapper is not marked as owning its
    // native object.
    PTEID_DocumentReport ret = (cPtr == IntPtr.Zero) ? null : new PTEID_DocumentReport(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void initPaceAuthentication(string secret, uint length, PTEID_CardPaceSecretType secretType) {
    byte[] byteUTF8String = pteidlib_dotNetPINVOKE.ToUTF8(secret);
    // length is passed through unchanged next to the UTF-8 bytes, and secretType is sent as its
    // integer enum value.
    pteidlib_dotNetPINVOKE.ICAO_Card_initPaceAuthentication(swigCPtr, byteUTF8String, length, (int)secretType);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void initBACAuthentication(string mrz_info) {
    byte[] byteUTF8String = pteidlib_dotNetPINVOKE.ToUTF8(mrz_info);
    pteidlib_dotNetPINVOKE.ICAO_Card_initBACAuthentication(swigCPtr, byteUTF8String);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual PTEID_RawDataGroup readDatagroupRaw(PTEID_DataGroupID tag) {
    // The datagroup tag crosses the boundary as its integer enum value.
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDatagroupRaw(swigCPtr, (int)tag);
    PTEID_RawDataGroup ret = (cPtr == IntPtr.Zero) ? null : new PTEID_RawDataGroup(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG1 readDataGroup1() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup1(swigCPtr);
    PTEID_ICAO_DG1 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG1(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG2 readDataGroup2() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup2(swigCPtr);
    PTEID_ICAO_DG2 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG2(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG3 readDataGroup3() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup3(swigCPtr);
    PTEID_ICAO_DG3 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG3(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PTEID_ICAO_DG11 readDataGroup11() {
    IntPtr cPtr = pteidlib_dotNetPINVOKE.ICAO_Card_readDataGroup11(swigCPtr);
    PTEID_ICAO_DG11 ret = (cPtr == IntPtr.Zero) ? null : new PTEID_ICAO_DG11(cPtr, false);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void loadMasterList(string filePath) {
    byte[] byteUTF8String = pteidlib_dotNetPINVOKE.ToUTF8(filePath);
    pteidlib_dotNetPINVOKE.ICAO_Card_loadMasterList(swigCPtr, byteUTF8String);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void resetCardState() {
    pteidlib_dotNetPINVOKE.ICAO_Card_resetCardState(swigCPtr);
    if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
