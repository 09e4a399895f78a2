/*
 * Tests PDF signing through PTEID_PDFSignature with either the card or the remote service.
 * Generated PDFs are signed on a page sector or at relative coordinates, one at a time or as a
 * batch. Every option set on the signature object appears in a one-line record written into the
 * output, so the tests check each option by comparing strings. Reopening the signed file shows
 * which sectors are occupied.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using pt.galvetor.eid;
using Xunit;
using static TestSupport;

public class PdfTests {
  /// <summary>
  /// Builds a minimal PDF with a catalog as object 1, the page tree as object 2 and pages from
  /// object 3 on; pages = 2 gives Kids [3 0 R 4 0 R] /Count 2, and landscape swaps the MediaBox to
  /// 842 by 595.
  /// </summary>
  static string Pdf(string path, int pages, bool landscape = false) {
    StringBuilder pdf = new StringBuilder("%PDF-1.4\n1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
    pdf.Append("2 0 obj << /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(3, pages).Select(i => i + " 0 R")) + "] /Count " + pages + " >> endobj\n");
    for (int i = 0; i < pages; i++)
      pdf.Append((i + 3) + " 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 " + (landscape ? "842 595" : "595 842") + "] >> endobj\n");
    File.WriteAllText(path, pdf.Append("trailer << /Root 1 0 R >>\n%%EOF\n").ToString());
    return path;
  }

  /// <summary>
  /// Single throws unless the file holds exactly one line with this prefix.
  /// </summary>
  static string Record(string path) => File.ReadAllLines(path).Single(l => l.StartsWith("%StandInSignature"));

  [Fact]
  public void SignsAPageSectorWithItsOptions() {
    string dir = TempDir();
    string input = Pdf(Path.Combine(dir, "in.pdf"), 2), output = Path.Combine(dir, "out.pdf");
    using (PTEID_PDFSignature sig = new PTEID_PDFSignature(input)) {
      Assert.Equal(2, sig.getPageCount());
      Assert.False(sig.isLandscapeFormat());
      // An unsigned file has no occupied sectors, so the result is an empty string.
      Assert.Equal("", sig.getOccupiedSectors(2));
      sig.enableTimestamp();
      sig.setSignatureLevel(PTEID_SignatureLevel.PTEID_LEVEL_LT);
      sig.enableSmallSignatureFormat();
      // The explicit length 3 is what the record shows as image=3, not the array's four bytes.
      sig.setCustomImage(new byte[] { 1, 2, 3, 4 }, 3);
      sig.setCustomSealSize(100, 50);
      // Signs page 2 in sector 5, not landscape; 0 means success, and the citizen name and ID are
      // checked afterwards on the same object.
      Assert.Equal(0, Card.SignPDF(sig, 2, 5, false, "Lisboa", "Teste", output));
      Assert.Equal(Holder, sig.getCertificateCitizenName());
      Assert.Equal("12345678", sig.getCertificateCitizenID());
      Assert.Equal(2, sig.getOtherPageCount(output));
    }
    // Only the part before |signature= is compared, so the signature value itself is left out.
    Assert.Equal("%StandInSignature|page=2|sector=5|landscape=0|location=Lisboa|reason=Teste|level=LT|timestamp=1|small=1|image=3|seal=100x50|signer=" + Holder + "|id=12345678",
      Record(output).Substring(0, Record(output).IndexOf("|signature=")));
    using (PTEID_PDFSignature signed = new PTEID_PDFSignature(output)) {
      // The reopened output shows sector 5 taken on page 2, while page 1 stays free.
      Assert.Equal("5", signed.getOccupiedSectors(2));
      Assert.Equal("", signed.getOccupiedSectors(1));
    }
  }

  [Fact]
  public void SignsAtCoordinatesWithTheRemoteService() {
    string dir = TempDir();
    string output = Path.Combine(dir, "out.pdf");
    using (PTEID_PDFSignature sig = new PTEID_PDFSignature()) {
      sig.setFileSigning(Pdf(Path.Combine(dir, "wide.pdf"), 1, true));
      Assert.True(sig.isLandscapeFormat());
      sig.setCustomImage(Bytes(7, 7));
      // Coordinates 0.25 and 0.5 replace the sector, and the record shows the defaults: level B,
      // no timestamp, no small format.
      Assert.Equal(0, Proxy.SignPDF(sig, 1, 0.25, 0.5, "Porto", "Acordo", output));
    }
    Assert.StartsWith("%StandInSignature|page=1|x=0.25|y=0.5|location=Porto|reason=Acordo|level=B|timestamp=0|small=0|image=2|", Record(output));
  }

  [Fact]
  public void SignsABatchIntoAFolder() {
    string dir = TempDir(), outDir = TempDir();
    using (PTEID_PDFSignature sig = new PTEID_PDFSignature()) {
      sig.addToBatchSigning(Pdf(Path.Combine(dir, "a.pdf"), 2));
      // The true flag puts b.pdf's signature on its last page, 3, while a.pdf takes the requested
      // page 1.
      sig.addToBatchSigning(Pdf(Path.Combine(dir, "b.pdf"), 3), true);
      // For a batch the last argument is a folder, and each input is written into it as
      // name_signed.pdf.
      Card.SignPDF(sig, 1, 2, false, "", "", outDir);
    }
    Assert.StartsWith("%StandInSignature|page=1|sector=2|", Record(Path.Combine(outDir, "a_signed.pdf")));
    Assert.StartsWith("%StandInSignature|page=3|sector=2|", Record(Path.Combine(outDir, "b_signed.pdf")));
  }

  [Fact]
  public void MissingFileOrPageOutOfRangeThrows() {
    string dir = TempDir();
    Assert.Throws<PTEID_Exception>(() => new PTEID_PDFSignature(Path.Combine(dir, "none.pdf")));
    using (PTEID_PDFSignature sig = new PTEID_PDFSignature(Pdf(Path.Combine(dir, "in.pdf"), 2))) {
      Assert.Throws<PTEID_Exception>(() => sig.addToBatchSigning(Path.Combine(dir, "none.pdf")));
      // Page 3 of a two-page file and page 0 for the remote service both throw, and neither leaves
      // an output file behind.
      Assert.Throws<PTEID_Exception>(() => Card.SignPDF(sig, 3, 1, false, "", "", Path.Combine(dir, "out.pdf")));
      Assert.Throws<PTEID_Exception>(() => Proxy.SignPDF(sig, 0, 0.1, 0.1, "", "", Path.Combine(dir, "out.pdf")));
      Assert.False(File.Exists(Path.Combine(dir, "out.pdf")));
    }
  }
}
