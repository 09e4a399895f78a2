/*
 * Shared helpers, imported by every test class with using static: accessors for the card and the
 * remote service, a byte-array wrapper builder and a fresh temporary folder.
 */
using System;
using System.IO;
using pt.galvetor.eid;
using Xunit;

// The stand-in plays one card, shared by every test: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSupport {
  public const string Holder = "JOANA TESTE SILVA";

  /// <summary>
  /// Each access asks the factory again instead of caching the result; the cast needs a PTEID_Card
  /// to come back when only the card is allowed.
  /// </summary>
  public static PTEID_Card Card => (PTEID_Card)PTEID_SigningDeviceFactory.instance().getSigningDevice(true, false);

  public static PTEID_SigningDeviceProxy Proxy => (PTEID_SigningDeviceProxy)PTEID_SigningDeviceFactory.instance().getSigningDevice(false, true);

  /// <summary>
  /// The array length is passed as the size, so the wrapper covers the whole array.
  /// </summary>
  public static PTEID_ByteArray Bytes(params byte[] data) => new PTEID_ByteArray(data, (uint)data.Length);

  public static string TempDir() {
    // The GUID gives every call its own folder, so files from different tests never share a path.
    string dir = Path.Combine(Path.GetTempPath(), "pteid-tests-" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(dir);
    return dir;
  }
}
