/*
 * Two kinds of card secret, CAN as 0 and MRZ as 1.
 */
namespace pt.galvetor.eid {

public enum PTEID_CardPaceSecretType {
  PTEID_CARD_SECRET_CAN,
  PTEID_CARD_SECRET_MRZ
}

}
