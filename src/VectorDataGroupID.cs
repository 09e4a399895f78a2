/*
 * Wraps a native vector of data group ids and offers read-only access: Count for the length and an
 * indexer that turns each stored int into a PTEID_DataGroupID. Dispose frees the vector only when
 * this wrapper owns it.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owned native vector of data group ids.
/// </summary>
public class VectorDataGroupID : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VectorDataGroupID(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VectorDataGroupID obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectorDataGroupID() {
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
          pteidlib_dotNetPINVOKE.delete_VectorDataGroupID(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int Count {
    get {
      // Each read of Count is a native call, so a loop that tests Count on every pass makes one
      // native call per pass.
      int ret = (int)pteidlib_dotNetPINVOKE.VectorDataGroupID_size(swigCPtr);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public PTEID_DataGroupID this[int index] {
    get {
      // An index out of range is reported by the native side.
      int ret = pteidlib_dotNetPINVOKE.VectorDataGroupID_getitem(swigCPtr, index);
      if (pteidlib_dotNetPINVOKE.SWIGPendingException.Pending) throw pteidlib_dotNetPINVOKE.SWIGPendingException.Retrieve();
      // The cast does not check the value: a stored 3 gives DG3, and a value with no member, such
      // as 0, still becomes a PTEID_DataGroupID.
      return (PTEID_DataGroupID)ret;
    }
  }

}

}
