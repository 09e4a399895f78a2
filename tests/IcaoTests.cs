/*
 * Drives the ICAO view of the card through its access sequence: reset, open access with PACE or
 * BAC, read data groups either parsed or raw, and check the document report against a loaded
 * master list. Reads fail until access is open. Verification follows whichever master list was
 * loaded last before the group was read. A wrong secret or a reset closes access again.
 */
using System;
using System.IO;
using System.Text;
using pt.galvetor.eid;
using Xunit;
using static TestSupport;

public class IcaoTests {
  /// <summary>
  /// Writes the text into a fresh temporary folder as the master list and returns its path; the
  /// text decides whether data groups verify.
  /// </summary>
  static string MasterList(string content) {
    string path = Path.Combine(TempDir(), "masterlist");
    File.WriteAllText(path, content);
    return path;
  }

  [Fact]
  public void ReadsTheDocumentAfterAccessIsOpen() {
    ICAO_Card icao = Card.getICAOCard();
    // The reset closes any access left open on the shared card, so the read below must fail.
    icao.resetCardState();
    icao.loadMasterList(MasterList("none"));
    Assert.Throws<PTEID_Exception>(() => icao.readDataGroup1());
    icao.initPaceAuthentication("123456", 6, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_CAN);
    VectorDataGroupID groups = icao.getAvailableDatagroups();
    // Four groups are available; index 4 is past the end and throws a PTEID_Exception.
    Assert.Equal(new[] { PTEID_DataGroupID.DG1, PTEID_DataGroupID.DG2, PTEID_DataGroupID.DG3, PTEID_DataGroupID.DG11 }, new[] { groups[0], groups[1], groups[2], groups[3] });
    Assert.Equal(4, groups.Count);
    Assert.Throws<PTEID_Exception>(() => groups[4]);
    Assert.Equal("123456789", icao.readDataGroup1().documentNumber());
    Assert.Equal(1u, icao.readDataGroup2().numberOfbiometrics());
    Assert.Equal(Holder, icao.readDataGroup11().fullName());
    byte[] raw = icao.readDatagroupRaw(PTEID_DataGroupID.DG1).getData().GetBytes();
    // The raw DG1 starts with tag byte 0x61 and carries the MRZ text.
    Assert.Equal(0x61, raw[0]);
    Assert.Contains("SILVA<<JOANA<TESTE", Encoding.ASCII.GetString(raw));
    Assert.Throws<PTEID_Exception>(() => icao.readDatagroupRaw(PTEID_DataGroupID.DG5));
    // Under the first master list DG11 is read but not verified; after the second list is loaded,
    // DG11 must be read again before its report changes.
    Assert.False(icao.GetDocumentReport().getDataGroupReport(PTEID_DataGroupID.DG11).isVerified());
    icao.loadMasterList(MasterList("Stand-in CSCA"));
    icao.readDataGroup11();
    Assert.True(icao.GetDocumentReport().getDataGroupReport(PTEID_DataGroupID.DG11).isVerified());
    // A group that was never read has no report, so null comes back.
    Assert.Null(icao.GetDocumentReport().getDataGroupReport(PTEID_DataGroupID.DG7));
  }

  [Fact]
  public void WrongSecretMissingMasterListAndResetCloseAccess() {
    ICAO_Card icao = Card.getICAOCard();
    icao.initBACAuthentication("123456789790010113012316");
    icao.readDataGroup1();
    // A master list path that does not exist throws.
    Assert.Throws<PTEID_Exception>(() => icao.loadMasterList(Path.Combine(TempDir(), "none")));
    icao.resetCardState();
    Assert.Throws<PTEID_Exception>(() => icao.readDatagroupRaw(PTEID_DataGroupID.DG1));
    icao.initPaceAuthentication("123456789790010113012316", 24, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_MRZ);
    icao.readDataGroup1();
    // A wrong BAC key throws and also closes the access opened by PACE, as the read after it
    // shows.
    Assert.Throws<PTEID_Exception>(() => icao.initBACAuthentication("123456789790010113012317"));
    Assert.Throws<PTEID_Exception>(() => icao.readDataGroup1());
    Assert.Throws<PTEID_Exception>(() => icao.initPaceAuthentication("654321", 6, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_CAN));
  }

  [Fact]
  public void FingerprintDataGroup() {
    ICAO_Card icao = Card.getICAOCard();
    icao.initPaceAuthentication("123456", 6, PTEID_CardPaceSecretType.PTEID_CARD_SECRET_CAN);
    // The master list is loaded here after access opens, whereas the first test loads it before;
    // either order works.
    icao.loadMasterList(MasterList("none"));
    PTEID_ICAO_DG3 dg3 = icao.readDataGroup3();
    Assert.Equal(2u, dg3.numberOfbiometrics());
    Assert.Equal(2, dg3.biometricInformation().Count);
    // DG3 is not verified under the first list; after the second list, a fresh read reports it
    // verified.
    Assert.False(dg3.GetReport().isVerified());
    icao.loadMasterList(MasterList("Stand-in CSCA"));
    Assert.True(icao.readDataGroup3().GetReport().isVerified());
  }
}
