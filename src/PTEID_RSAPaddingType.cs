namespace pt.galvetor.eid {

public enum PTEID_RSAPaddingType {
  /// <summary>
  /// PKCS is 0, so a default value means PKCS. PSS is 1.
  /// </summary>
  PADDING_TYPE_RSA_PKCS,
  PADDING_TYPE_RSA_PSS
}

}
