/*
 * Tests XAdES signing into container files with both devices. Each container is read back as text
 * lines. It holds one file line per signed input, with the input's name and lowercase hex SHA-256.
 * It also holds signature lines giving the level, the signer and the signature hex. Signing again
 * to the same path replaces the contents, while SignASiC appends a signature to an existing
 * container.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using pt.galvetor.eid;
using Xunit;
using static TestSupport;

public class XadesTests {
  static string[] Inputs(string dir) {
    File.WriteAllText(Path.Combine(dir, "a.txt"), "alpha");
    File.WriteAllText(Path.Combine(dir, "b.txt"), "beta");
    return new[] { Path.Combine(dir, "a.txt"), Path.Combine(dir, "b.txt") };
  }

  /// <summary>
  /// Lowercase hex SHA-256 of the UTF-8 text, the form used in file lines.
  /// </summary>
  static string Digest(string text) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();

  static string[] Signatures(string container) => File.ReadAllLines(container).Where(l => l.StartsWith("signature|")).ToArray();

  [Fact]
  public void OneContainerHoldsEachFileWithLevelAndSigner() {
    string dir = TempDir();
    string[] paths = Inputs(dir);
    foreach (PTEID_SigningDevice device in new PTEID_SigningDevice[] { Card, Proxy }) {
      string output = Path.Combine(dir, "both.asice");
      // The last argument is how many of the paths to sign; 2 takes both.
      byte[] signature = device.SignXades(output, paths, 2).GetBytes();
      string[] lines = File.ReadAllLines(output);
      Assert.Contains("file|a.txt|" + Digest("alpha"), lines);
      Assert.Contains("file|b.txt|" + Digest("beta"), lines);
      // There is exactly one signature line, and its hex equals the bytes SignXades returned.
      Assert.Equal(new[] { "signature|B|" + Holder + "|" + Convert.ToHexString(signature).ToLowerInvariant() }, Signatures(output));
      // Signing only the first path rewrites the container, so b.txt's line is gone.
      device.SignXadesT(output, paths, 1);
      Assert.StartsWith("signature|T|", Signatures(output)[0]);
      Assert.DoesNotContain(File.ReadAllLines(output), l => l.StartsWith("file|b.txt"));
      // SignXadesA, SignXadesT and an explicit LT level show as LTA, T and LT in the record.
      device.SignXadesA(output, paths, 2);
      Assert.StartsWith("signature|LTA|", Signatures(output)[0]);
      device.SignXades(output, paths, 2, PTEID_SignatureLevel.PTEID_LEVEL_LT);
      Assert.StartsWith("signature|LT|", Signatures(output)[0]);
    }
  }

  [Fact]
  public void IndividualSigningWritesOneContainerPerFile() {
    string dir = TempDir();
    string[] paths = Inputs(dir);
    // Individual signing takes a folder and writes name.asice into it for each input, each holding
    // only its own file.
    Card.SignXadesIndividual(dir, paths, 2);
    Assert.Contains("file|a.txt|" + Digest("alpha"), File.ReadAllLines(Path.Combine(dir, "a.txt.asice")));
    Assert.DoesNotContain(File.ReadAllLines(Path.Combine(dir, "a.txt.asice")), l => l.StartsWith("file|b.txt"));
    Assert.Contains("file|b.txt|" + Digest("beta"), File.ReadAllLines(Path.Combine(dir, "b.txt.asice")));
    // The remote service's T signing overwrites the card's containers.
    Proxy.SignXadesTIndividual(dir, paths, 1);
    Assert.StartsWith("signature|T|", Signatures(Path.Combine(dir, "a.txt.asice"))[0]);
    Card.SignXadesAIndividual(dir, paths, 2);
    Assert.StartsWith("signature|LTA|", Signatures(Path.Combine(dir, "b.txt.asice"))[0]);
  }

  [Fact]
  public void SignASiCAddsASignature() {
    string dir = TempDir();
    string output = Path.Combine(dir, "c.asice");
    Card.SignXades(output, Inputs(dir), 2);
    // Without a level, SignASiC adds a line equal to the first signature; with TIMESTAMP it adds a
    // T line, three lines in all.
    Card.SignASiC(output);
    Proxy.SignASiC(output, PTEID_SignatureLevel.PTEID_LEVEL_TIMESTAMP);
    string[] signatures = Signatures(output);
    Assert.Equal(3, signatures.Length);
    Assert.Equal(signatures[0], signatures[1]);
    Assert.StartsWith("signature|T|", signatures[2]);
    // A plain text file is not a container: the call throws and the file keeps its contents.
    Assert.Throws<PTEID_Exception>(() => Card.SignASiC(Path.Combine(dir, "a.txt")));
    Assert.Equal("alpha", File.ReadAllText(Path.Combine(dir, "a.txt")));
  }

  [Fact]
  public void MissingFileThrows() {
    string dir = TempDir();
    // A missing input or container throws for single, individual and ASiC signing alike.
    Assert.Throws<PTEID_Exception>(() => Card.SignXades(Path.Combine(dir, "x.asice"), new[] { Path.Combine(dir, "none.txt") }, 1));
    Assert.Throws<PTEID_Exception>(() => Proxy.SignXadesIndividual(dir, new[] { Path.Combine(dir, "none.txt") }, 1));
    Assert.Throws<PTEID_Exception>(() => Card.SignASiC(Path.Combine(dir, "none.asice")));
  }
}
