namespace pt.galvetor.eid {

public enum PTEID_PinUsage {
  /// <summary>
  /// UNKNOWN is 0, the default of an unset field. The rest follow as 1 to 3.
  /// </summary>
  PTEID_PIN_USG_UNKNOWN,
  PTEID_PIN_USG_AUTH,
  PTEID_PIN_USG_SIGN,
  PTEID_PIN_USG_ADDRESS
}

}
