/*
 * Card types: unknown is 0, then IAS07, IAS101 and IAS5 as 1 to 3.
 */
namespace pt.galvetor.eid {

public enum PTEID_CardType {
  PTEID_CARDTYPE_UNKNOWN = 0,
  PTEID_CARDTYPE_IAS07,
  PTEID_CARDTYPE_IAS101,
  PTEID_CARDTYPE_IAS5
}

}
