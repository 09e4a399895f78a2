/*
 * Tests the signing-device factory and the two devices it hands out, the card and the remote
 * service, through the shared PTEID_SigningDevice calls: Sign, SignSHA256 and certificate lookup.
 * Signatures are compared byte for byte, so they must repeat for the same data, key, padding and
 * hash, and change when any of these changes.
 */
using System;
using pt.galvetor.eid;
using Xunit;
using static TestSupport;

public class SigningDeviceTests {
  [Fact]
  public void FactoryGivesTheCardOrTheRemoteService() {
    PTEID_SigningDeviceFactory factory = PTEID_SigningDeviceFactory.instance();
    // With the first argument true the card comes back; with it false, the remote service comes
    // back even when the second argument is left out, and no arguments also gives the card.
    Assert.Equal(PTEID_SigningDeviceType.CC, Assert.IsType<PTEID_Card>(factory.getSigningDevice(true, false)).getDeviceType());
    Assert.Equal(PTEID_SigningDeviceType.CMD, Assert.IsType<PTEID_SigningDeviceProxy>(factory.getSigningDevice(false, true)).getDeviceType());
    Assert.IsType<PTEID_Card>(factory.getSigningDevice(true));
    Assert.IsType<PTEID_SigningDeviceProxy>(factory.getSigningDevice(false));
    Assert.IsType<PTEID_Card>(factory.getSigningDevice());
  }

  [Fact]
  public void NoAllowedDeviceThrowsWithItsCode() {
    PTEID_Exception e = Assert.Throws<PTEID_Exception>(() => PTEID_SigningDeviceFactory.instance().getSigningDevice(false, false));
    // With neither device allowed, the thrown exception carries a nonzero code.
    Assert.NotEqual(0, e.GetError());
    // The error was taken: the next call succeeds.
    Assert.NotNull(PTEID_SigningDeviceFactory.instance().getSigningDevice());
  }

  static byte[] Sig(PTEID_ByteArray signature) {
    // The using block disposes the wrapper once its bytes are copied out, even if GetBytes throws.
    using (signature) return signature.GetBytes();
  }

  [Fact]
  public void CardSignatureDependsOnDataKeyAndPadding() {
    PTEID_Card card = Card;
    byte[] auth = Sig(card.Sign(Bytes(1, 2, 3)));
    Assert.Equal(256, auth.Length);
    // The default key and padding match both false and explicit PKCS padding.
    Assert.Equal(auth, Sig(card.Sign(Bytes(1, 2, 3), false)));
    Assert.Equal(auth, Sig(card.Sign(Bytes(1, 2, 3), PTEID_RSAPaddingType.PADDING_TYPE_RSA_PKCS)));
    Assert.NotEqual(auth, Sig(card.Sign(Bytes(1, 2, 4))));
    // true switches to the signature key, so the bytes differ.
    byte[] sign = Sig(card.Sign(Bytes(1, 2, 3), true));
    Assert.NotEqual(auth, sign);
    Assert.Equal(sign, Sig(card.Sign(Bytes(1, 2, 3), PTEID_RSAPaddingType.PADDING_TYPE_RSA_PKCS, true)));
    // PSS differs from PKCS under the same key, and PSS differs between the two keys.
    byte[] pss = Sig(card.Sign(Bytes(1, 2, 3), PTEID_RSAPaddingType.PADDING_TYPE_RSA_PSS, true));
    Assert.NotEqual(sign, pss);
    Assert.NotEqual(pss, Sig(card.Sign(Bytes(1, 2, 3), PTEID_RSAPaddingType.PADDING_TYPE_RSA_PSS)));
    // SignSHA256 differs from Sign on the same data and key, and also between keys.
    byte[] sha = Sig(card.SignSHA256(Bytes(1, 2, 3), true));
    Assert.NotEqual(sign, sha);
    Assert.NotEqual(sha, Sig(card.SignSHA256(Bytes(1, 2, 3))));
  }

  [Fact]
  public void RemoteServiceSignsWithItsOwnKey() {
    PTEID_SigningDevice proxy = Proxy;
    byte[] sig = Sig(proxy.Sign(Bytes(1, 2, 3)));
    // The remote service gives the same signature whether the flag is true or left to its default,
    // and that signature differs from the card's signature key.
    Assert.Equal(sig, Sig(proxy.Sign(Bytes(1, 2, 3), true)));
    Assert.NotEqual(sig, Sig(Card.Sign(Bytes(1, 2, 3), true)));
    Assert.NotEqual(sig, Sig(proxy.Sign(Bytes(9))));
    Assert.NotEqual(sig, Sig(proxy.SignSHA256(Bytes(1, 2, 3))));
    Assert.Equal(Sig(proxy.SignSHA256(Bytes(1, 2, 3))), Sig(proxy.SignSHA256(Bytes(1, 2, 3), false)));
  }

  [Fact]
  public void EmptyOrMissingDataThrows() {
    foreach (PTEID_SigningDevice device in new PTEID_SigningDevice[] { Card, Proxy }) {
      // Empty data and null data throw on both devices.
      Assert.Throws<PTEID_Exception>(() => device.Sign(Bytes()));
      Assert.Throws<PTEID_Exception>(() => device.SignSHA256(null, true));
    }
  }

  [Fact]
  public void CertificatesOfTheCardAndTheRemoteService() {
    PTEID_Card card = Card;
    // The card reports four certificates, which the four lookups below name; the remote service
    // reports three and has no authentication certificate, so asking for one throws.
    Assert.Equal(4, card.getCertificates().countAll());
    Assert.Equal("Stand-in Root CA", card.getRoot().getOwnerName());
    Assert.Equal("Stand-in Citizen CA", card.getCA().getOwnerName());
    Assert.Equal(Holder, card.getSignature().getOwnerName());
    Assert.Equal(Holder, card.getAuthentication().getOwnerName());
    Assert.Equal("Stand-in Citizen CA", card.getCert(PTEID_CertifType.PTEID_CERTIF_TYPE_CA).getOwnerName());
    PTEID_SigningDevice proxy = Proxy;
    Assert.Equal(3, proxy.getCertificates().countAll());
    Assert.Equal("Stand-in Remote Signing CA", proxy.getCA().getOwnerName());
    Assert.Equal("Stand-in Root CA", proxy.getCert(PTEID_CertifType.PTEID_CERTIF_TYPE_ROOT).getOwnerName());
    Assert.Equal(Holder, proxy.getSignature().getOwnerName());
    Assert.Throws<PTEID_Exception>(() => proxy.getAuthentication());
  }
}
