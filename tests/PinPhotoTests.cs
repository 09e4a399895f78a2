/*
 * Tests the card's PIN objects: their fixed attributes, then verify, change, blocking, and
 * unblocking with a PUK. It also tests the photo record, split into header, facial info, image
 * info and raw pixels. PIN state lives on the shared card, so the first test changes its PIN back
 * before it ends.
 */
using System;
using System.Linq;
using System.Text;
using pt.galvetor.eid;
using Xunit;
using static TestSupport;

public class PinPhotoTests {
  [Fact]
  public void PinAnswersVerifiesAndChanges() {
    PTEID_Pin pin = Card.getPin(PTEID_Pin.SIGN_PIN);
    Assert.Equal(PTEID_Pin.SIGN_PIN, pin.getPinRef());
    Assert.Equal(1u, pin.getIndex());
    Assert.Equal(2u, pin.getId());
    Assert.Equal(1u, pin.getType());
    Assert.Equal(0x10u, pin.getFlags());
    Assert.Equal(PTEID_PinUsage.PTEID_PIN_USG_SIGN, pin.getUsageCode());
    Assert.Equal("Signature PIN", pin.getLabel());
    Assert.Equal("Authentication PIN", pin.getLabelById(Card.getPin(PTEID_Pin.AUTH_PIN).getId()));
    uint remaining = 0;
    // remaining is passed by ref and receives the tries left: 3 after a correct PIN.
    Assert.True(pin.verifyPin("123456", ref remaining));
    Assert.Equal(3u, remaining);
    Assert.True(pin.isVerified());
    Assert.True(pin.changePin("123456", "654321", ref remaining, "Signature PIN"));
    // The old PIN now fails: the result is false, remaining drops to 2, getTriesLeft agrees and
    // the verified state is cleared.
    Assert.False(pin.verifyPin("123456", ref remaining, false));
    Assert.Equal(2u, remaining);
    Assert.Equal(2, pin.getTriesLeft());
    Assert.False(pin.isVerified());
    Assert.True(pin.verifyPin("654321", ref remaining, false, null));
    // A correct PIN resets the counter to 3.
    Assert.Equal(3, pin.getTriesLeft());
    // A wrong current PIN makes changePin return false instead of throwing.
    Assert.False(pin.changePin("000000", "111111", ref remaining, "Signature PIN", false));
    Assert.True(pin.changePin("654321", "123456", ref remaining, "Signature PIN", false, null));
  }

  [Fact]
  public void WrongPinsBlockAndOnlyTheRightPukUnblocks() {
    PTEID_Pin pin = Card.getPin(PTEID_Pin.ADDR_PIN);
    uint remaining = 9, tries = 9;
    // left counts 2, 1, 0; decrementing 0 wraps the uint to its maximum, which fails left < 3, so
    // the loop ends after three wrong tries.
    for (uint left = 2; left < 3; left--) {
      Assert.False(pin.verifyPin("9999", ref remaining));
      Assert.Equal(left, remaining);
    }
    // Once the PIN is blocked, any PIN fails and 0 tries are reported.
    Assert.False(pin.verifyPin("0000", ref remaining));
    Assert.Equal(0u, remaining);
    // A wrong PUK returns false and reports 4 PUK tries left.
    Assert.False(pin.unlockPin("11111111", "", ref tries, 0));
    Assert.Equal(4u, tries);
    Assert.False(pin.verifyPin("0000", ref remaining));
    // The right PUK with the new-PIN flag but an empty new PIN throws and leaves the PIN blocked.
    Assert.Throws<PTEID_Exception>(() => pin.unlockPin("87654321", "", ref tries, (uint)PTEID_Pin.UNBLOCK_FLAG_NEW_PIN));
    Assert.False(pin.verifyPin("", ref remaining, false));
    // With a new PIN supplied, the unblock succeeds and the PUK counter is back at 5.
    Assert.True(pin.unlockPin("87654321", "4321", ref tries, (uint)PTEID_Pin.UNBLOCK_FLAG_NEW_PIN));
    Assert.Equal(5u, tries);
    Assert.True(pin.verifyPin("4321", ref remaining));
    Assert.True(pin.changePin("4321", "0000", ref remaining, "Address PIN"));
  }

  [Fact]
  public void UnknownPinRefThrows() {
    Assert.Throws<PTEID_Exception>(() => Card.getPin(0x99));
  }

  [Fact]
  public void PhotoRecordParts() {
    PTEID_Photo photo = Card.getPhoto();
    byte[] raw = photo.getphotoRAW().GetBytes();
    // The photo is 8 by 10 pixels, 80 bytes of 0xFF; getphoto prefixes a binary PGM header giving
    // that size and a maximum value of 255.
    Assert.Equal(80, raw.Length);
    Assert.All(raw, b => Assert.Equal(0xFF, b));
    Assert.Equal(Encoding.ASCII.GetBytes("P5\n8 10\n255\n").Concat(raw), photo.getphoto().GetBytes());
    byte[] header = photo.getphotoFacialrechdr().GetBytes();
    // The first eight header bytes are fixed.
    Assert.Equal(Encoding.ASCII.GetBytes("FAC\0010\0"), header.Take(8));
    // The CBEFF record is the concatenation of header, facial info, image info and raw pixels, in
    // that order.
    byte[] cbeff = header.Concat(photo.getphotoFacialinfo().GetBytes()).Concat(photo.getphotoImageinfo().GetBytes()).Concat(raw).ToArray();
    Assert.Equal(cbeff, photo.getphotoCbeff().GetBytes());
    // Header bytes 10 and 11 hold the record's total length, big-endian; for example 0x01 and 0x2C
    // would mean 300.
    Assert.Equal(cbeff.Length, header[10] << 8 | header[11]);
  }
}
