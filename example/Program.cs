using System;
using pt.galvetor.eid;

// Gets the signing device from the factory, signs a 32-byte hash and prints the signature.
class Program {
  static void Main() {
    PTEID_SigningDevice device = PTEID_SigningDeviceFactory.instance().getSigningDevice();
    byte[] hash = System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes("example"));
    using (PTEID_ByteArray signature = device.SignSHA256(new PTEID_ByteArray(hash, (uint)hash.Length), true)) {
      Console.WriteLine(device.getDeviceType() + " signature: " + Convert.ToHexString(signature.GetBytes()));
    }
  }
}
