/*
 * Signature levels numbered 0 to 3, from basic to LTV.
 */
namespace pt.galvetor.eid {

public enum PTEID_SignatureLevel {
  PTEID_LEVEL_BASIC,
  PTEID_LEVEL_TIMESTAMP,
  PTEID_LEVEL_LT,
  PTEID_LEVEL_LTV
}

}
