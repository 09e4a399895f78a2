/*
 * Device kinds: CC is 0 and CMD is 1; convertSigningDevice branches on CC.
 */
namespace pt.galvetor.eid {

public enum PTEID_SigningDeviceType {
  CC,
  CMD
}

}
