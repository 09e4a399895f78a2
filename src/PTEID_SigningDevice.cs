/*
 * Declares the operations each signing device offers: raw and SHA-256 signing of a byte array,
 * XAdES and ASiC signing of files, PDF signing at a page sector or at coordinates, and access to
 * the device's certificates and type. convertSigningDevice in pteidlib_dotNetPINVOKE picks the
 * implementing wrapper from the device type the native side reports.
 */
namespace pt.galvetor.eid {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A device that signs: the card in the reader (PTEID_Card) or the remote signing service
/// (PTEID_SigningDeviceProxy).
/// </summary>
public interface PTEID_SigningDevice {
  /// <summary>
  /// Hidden from editor completion; it returns a HandleRef to the native object for passing to
  /// native calls.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef GetInterfaceCPtr();
  PTEID_ByteArray Sign(PTEID_ByteArray data, bool signatureKey);
  PTEID_ByteArray Sign(PTEID_ByteArray data);
  PTEID_ByteArray SignSHA256(PTEID_ByteArray data, bool signatureKey);
  PTEID_ByteArray SignSHA256(PTEID_ByteArray data);
  PTEID_ByteArray SignXades(string output_path, string[] paths, uint n_paths, PTEID_SignatureLevel level);
  PTEID_ByteArray SignXades(string output_path, string[] paths, uint n_paths);
  PTEID_ByteArray SignXadesT(string output_path, string[] paths, uint n_paths);
  PTEID_ByteArray SignXadesA(string output_path, string[] paths, uint n_paths);
  void SignXadesIndividual(string output_path, string[] paths, uint n_paths);
  void SignXadesTIndividual(string output_path, string[] paths, uint n_paths);
  void SignXadesAIndividual(string output_path, string[] paths, uint n_paths);
  void SignASiC(string path, PTEID_SignatureLevel level);
  void SignASiC(string path);
  /// <summary>
  /// The two SignPDF overloads differ only in placement: one takes a page sector and a landscape
  /// flag, the other x and y coordinates.
  /// </summary>
  int SignPDF(PTEID_PDFSignature sig_handler, int page, int page_sector, bool is_landscape, string location, string reason, string outfile_path);
  int SignPDF(PTEID_PDFSignature sig_handler, int page, double coord_x, double coord_y, string location, string reason, string outfile_path);
  PTEID_Certificates getCertificates();
  PTEID_Certificate getCert(PTEID_CertifType type);
  PTEID_Certificate getRoot();
  PTEID_Certificate getCA();
  PTEID_Certificate getSignature();
  PTEID_Certificate getAuthentication();
  PTEID_SigningDeviceType getDeviceType();
}

}
