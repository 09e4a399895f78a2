/*
 * Tests the card returned by TestSupport.Card at a low level: raw APDU exchange and the status
 * words it returns, reading and writing card files by path with offsets, PACE secret checks for
 * CAN and MRZ, the PACE error type, and the disposal of wrappers around native objects. Every test
 * fetches the card through the shared factory, so each one sets the state it checks, for example
 * by rewriting EF07 in full before reading it.
 */
using System;
using System.Text;
using pt.galvetor.eid;
using Xunit;
using static TestSupport;

public class CardTests {
  [Fact]
  public void CardTypeAndApduStatusWords() {
    PTEID_Card card = Card;
    Assert.Equal(PTEID_CardType.PTEID_CARDTYPE_IAS5, card.getType());
    // A reply of 90 00 alone is the ISO 7816 success status with no data.
    Assert.Equal(new byte[] { 0x90, 0x00 }, card.sendAPDU(Bytes(0x00, 0xA4, 0x04, 0x0C)).GetBytes());
    byte[] challenge = card.sendAPDU(Bytes(0x00, 0x84, 0x00, 0x00, 0x08)).GetBytes();
    // Eight bytes are requested, and the reply adds the two-byte status word after them, so ten
    // bytes come back.
    Assert.Equal(10, challenge.Length);
    Assert.NotEqual(challenge, card.sendAPDU(Bytes(0x00, 0x84, 0x00, 0x00, 0x09)).GetBytes());
    // The replies 6D 00 and 67 00 are ISO 7816 error statuses, for an unsupported instruction and
    // for a command cut short after three bytes.
    Assert.Equal(new byte[] { 0x6D, 0x00 }, card.sendAPDU(Bytes(0x00, 0xCA, 0x00, 0x00)).GetBytes());
    Assert.Equal(new byte[] { 0x67, 0x00 }, card.sendAPDU(Bytes(0x00, 0xA4, 0x04)).GetBytes());
  }

  /// <summary>
  /// Decodes file contents as ASCII so they can be compared with plain strings.
  /// </summary>
  static string Text(PTEID_ByteArray data) => Encoding.ASCII.GetString(data.GetBytes());

  [Fact]
  public void FilesReadBackWhatWasWritten() {
    PTEID_Card card = Card;
    Assert.StartsWith("NAME=" + Holder, Text(card.readFile("3F005F00EF02")));
    // Writing without an offset replaces the whole file, as the read that follows shows.
    Assert.True(card.writeFile("3F005F00EF07", Bytes(Encoding.ASCII.GetBytes("abcdef"))));
    Assert.Equal("abcdef", Text(card.readFile("3F005F00EF07")));
    // Offset 1 overwrites two bytes in place: abcdef becomes aXYdef, and the length stays at six.
    Assert.True(card.writeFile("3F005F00EF07", Bytes(Encoding.ASCII.GetBytes("XY")), 1));
    Assert.Equal("aXYdef", Text(card.readFile("3F005F00EF07")));
    // An offset of 2 returns the tail from index 2; adding a length of 2 trims it to Yd.
    Assert.Equal("Ydef", Text(card.readFile("3F005F00EF07", 2)));
    Assert.Equal("Yd", Text(card.readFile("3F005F00EF07", 2, 2)));
  }

  [Fact]
  public void UnknownFileThrows() {
    Assert.Throws<PTEID_Exception>(() => Card.readFile("3F00DEAD"));
    Assert.Throws<PTEID_Exception>(() => Card.writeFile("3F00DEAD", Bytes(1)));
  }

  [Fact]
  public void PaceChecksTheFirstLengthBytesOfCanOrMrz() {
    PTEID_Card card = Card;
    card.initPaceAuthentication("123456", 6, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_CAN);
    // Only the first length characters are compared, so the trailing 9 is ignored.
    card.initPaceAuthentication("1234569", 6, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_CAN);
    card.initPaceAuthentication("123456789790010113012316", 24, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_MRZ);
    Assert.Throws<PTEID_Exception>(() => card.initPaceAuthentication("123457", 6, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_CAN));
    // A length of 5 is rejected even though those five characters match.
    Assert.Throws<PTEID_Exception>(() => card.initPaceAuthentication("123456", 5, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_CAN));
    // The same six digits fail as an MRZ, so the secret type selects which stored value is
    // compared.
    Assert.Throws<PTEID_Exception>(() => card.initPaceAuthentication("123456", 6, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_MRZ));
  }

  [Fact]
  public void PaceErrorCarriesItsCode() {
    try {
      throw new PTEID_PACE_ERROR(42);
    } catch (PTEID_Exception e) {
      Assert.IsType<PTEID_PACE_ERROR>(e);
      Assert.Equal(42, e.GetError());
      // The second Dispose must not throw.
      e.Dispose();
      e.Dispose();
    }
  }

  [Fact]
  public void OwningWrappersFreeTheirNativeObjectOnce() {
    PTEID_ByteArray signature = Card.Sign(Bytes(1));
    signature.Dispose();
    signature.Dispose();
    // After disposal Size reports 0 instead of failing.
    Assert.Equal(0u, signature.Size());
    PTEID_PDFSignature pdf = new PTEID_PDFSignature();
    pdf.Dispose();
    pdf.Dispose();
    // These wrappers are dropped without Dispose, and the forced collection runs their finalizers
    // before the test ends.
    for (int i = 0; i < 100; i++) {
      Card.Sign(Bytes(1));
      new PTEID_PDFSignature();
      new PTEID_PACE_ERROR(i);
    }
    GC.Collect();
    GC.WaitForPendingFinalizers();
  }
}
