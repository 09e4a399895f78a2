/*
 * Data group ids DG1 to DG16, each member equal to its number.
 */
namespace pt.galvetor.eid {

public enum PTEID_DataGroupID {
  DG1 = 1,
  DG2,
  DG3,
  DG4,
  DG5,
  DG6,
  DG7,
  DG8,
  DG9,
  DG10,
  DG11,
  DG12,
  DG13,
  DG14,
  DG15,
  DG16
}

}
