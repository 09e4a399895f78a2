/*
 * Wraps a raw native pointer in a HandleRef so it can be handed back to unmanaged calls.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_f_p_void_int__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_p_void_int__void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_f_p_void_int__void() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_f_p_void_int__void obj) {
    // A null wrapper yields a zero pointer rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
