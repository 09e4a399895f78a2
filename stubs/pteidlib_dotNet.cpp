// Stand-in for the native eID SDK library that the managed wrappers call (libpteidlib_dotNet.so).
// It is not the real library: it plays one identity card in a reader, with a fixed test holder,
// files, PINs, photo and ICAO application in memory, and a second device for the remote signing
// service. Signatures are SHA-256 values over the key, the mode and the data, not RSA. Errors are
// reported through the callback that the managed side registers.
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <map>
#include <sstream>
#include <string>
#include <vector>

typedef std::vector<unsigned char> Bytes;

// Error codes of the stand-in.
enum { ERR_PARAM = 1, ERR_NO_DEVICE, ERR_NOT_FOUND, ERR_NOT_AUTHENTICATED, ERR_BAD_SECRET, ERR_NOT_SUPPORTED, ERR_PAGE, ERR_IO };

// The test holder.
static const char *HOLDER = "JOANA TESTE SILVA", *CIVIL_ID = "12345678", *DOC_NUMBER = "123456789";
static const char *CAN = "123456", *MRZ_KEY = "123456789790010113012316", *PUK = "87654321";
static const char *MRZ = "I<PRT1234567897<<<<<<<<<<<<<<<9001011F3012316PRT<<<<<<<<<<<0SILVA<<JOANA<TESTE<<<<<<<<<<<<";
static const char *CSCA = "Stand-in CSCA";

static void (*onError)(int);

// ---- SHA-256 ----
static Bytes sha256(const Bytes &msg) {
  static const uint32_t k[64] = {
    0x428a2f98, 0x71374491, 0xb5c0fbcf, 0xe9b5dba5, 0x3956c25b, 0x59f111f1, 0x923f82a4, 0xab1c5ed5,
    0xd807aa98, 0x12835b01, 0x243185be, 0x550c7dc3, 0x72be5d74, 0x80deb1fe, 0x9bdc06a7, 0xc19bf174,
    0xe49b69c1, 0xefbe4786, 0x0fc19dc6, 0x240ca1cc, 0x2de92c6f, 0x4a7484aa, 0x5cb0a9dc, 0x76f988da,
    0x983e5152, 0xa831c66d, 0xb00327c8, 0xbf597fc7, 0xc6e00bf3, 0xd5a79147, 0x06ca6351, 0x14292967,
    0x27b70a85, 0x2e1b2138, 0x4d2c6dfc, 0x53380d13, 0x650a7354, 0x766a0abb, 0x81c2c92e, 0x92722c85,
    0xa2bfe8a1, 0xa81a664b, 0xc24b8b70, 0xc76c51a3, 0xd192e819, 0xd6990624, 0xf40e3585, 0x106aa070,
    0x19a4c116, 0x1e376c08, 0x2748774c, 0x34b0bcb5, 0x391c0cb3, 0x4ed8aa4a, 0x5b9cca4f, 0x682e6ff3,
    0x748f82ee, 0x78a5636f, 0x84c87814, 0x8cc70208, 0x90befffa, 0xa4506ceb, 0xbef9a3f7, 0xc67178f2};
  uint32_t h[8] = {0x6a09e667, 0xbb67ae85, 0x3c6ef372, 0xa54ff53a, 0x510e527f, 0x9b05688c, 0x1f83d9ab, 0x5be0cd19};
  Bytes m(msg);
  uint64_t bits = (uint64_t)msg.size() * 8;
  m.push_back(0x80);
  while (m.size() % 64 != 56) m.push_back(0);
  for (int i = 7; i >= 0; i--) m.push_back((unsigned char)(bits >> (i * 8)));
  auto rot = [](uint32_t x, int n) { return (x >> n) | (x << (32 - n)); };
  for (size_t off = 0; off < m.size(); off += 64) {
    uint32_t w[64], v[8];
    for (int i = 0; i < 16; i++) w[i] = m[off + 4 * i] << 24 | m[off + 4 * i + 1] << 16 | m[off + 4 * i + 2] << 8 | m[off + 4 * i + 3];
    for (int i = 16; i < 64; i++)
      w[i] = w[i - 16] + (rot(w[i - 15], 7) ^ rot(w[i - 15], 18) ^ (w[i - 15] >> 3)) + w[i - 7] + (rot(w[i - 2], 17) ^ rot(w[i - 2], 19) ^ (w[i - 2] >> 10));
    memcpy(v, h, sizeof v);
    for (int i = 0; i < 64; i++) {
      uint32_t t1 = v[7] + (rot(v[4], 6) ^ rot(v[4], 11) ^ rot(v[4], 25)) + ((v[4] & v[5]) ^ (~v[4] & v[6])) + k[i] + w[i];
      uint32_t t2 = (rot(v[0], 2) ^ rot(v[0], 13) ^ rot(v[0], 22)) + ((v[0] & v[1]) ^ (v[0] & v[2]) ^ (v[1] & v[2]));
      memmove(v + 1, v, 7 * sizeof(uint32_t));
      v[4] += t1;
      v[0] = t1 + t2;
    }
    for (int i = 0; i < 8; i++) h[i] += v[i];
  }
  Bytes out;
  for (uint32_t x : h) for (int i = 3; i >= 0; i--) out.push_back((unsigned char)(x >> (i * 8)));
  return out;
}

static Bytes bytes(const std::string &s) { return Bytes(s.begin(), s.end()); }

static std::string str(const Bytes &b) { return std::string(b.begin(), b.end()); }

static Bytes operator+(Bytes a, const Bytes &b) {
  a.insert(a.end(), b.begin(), b.end());
  return a;
}

static std::string hex(const Bytes &b) {
  std::string s;
  char buf[3];
  for (unsigned char c : b) { snprintf(buf, sizeof buf, "%02x", c); s += buf; }
  return s;
}

static char *copy(const std::string &s) { return strdup(s.c_str()); }

static Bytes readAll(const std::string &path) {
  std::ifstream f(path, std::ios::binary);
  if (!f) throw (int)ERR_NOT_FOUND;
  return Bytes(std::istreambuf_iterator<char>(f), std::istreambuf_iterator<char>());
}

static void writeAll(const std::string &path, const std::string &data, bool append = false) {
  std::ofstream f(path, std::ios::binary | (append ? std::ios::app : std::ios::trunc));
  if (!f || !(f << data)) throw (int)ERR_IO;
}

static std::string baseName(const std::string &path) { return path.substr(path.find_last_of('/') + 1); }

// A native error becomes a call of the managed callback; the call then returns a zero value.
template <class F> static auto guard(F f) -> decltype(f()) {
  try {
    return f();
  } catch (int code) {
    if (onError) onError(code);
    return decltype(f())();
  }
}

// ---- Objects ----
struct PTEID_Object { virtual ~PTEID_Object() {} };

struct PTEID_ByteArray : PTEID_Object {
  Bytes d;
  PTEID_ByteArray(const Bytes &b = Bytes()) : d(b) {}
};

struct PTEID_Exception {
  long code;
  PTEID_Exception(long c) : code(c) {}
  virtual ~PTEID_Exception() {}
};

struct PTEID_PACE_ERROR : PTEID_Exception { using PTEID_Exception::PTEID_Exception; };

struct PTEID_Certificate { std::string owner; int type; };

struct PTEID_Certificates { std::vector<PTEID_Certificate> all; };

enum { CERT_UNKNOWN, CERT_ROOT, CERT_CA, CERT_SIGNATURE, CERT_AUTHENTICATION };
enum { LEVEL_BASIC, LEVEL_TIMESTAMP, LEVEL_LT, LEVEL_LTV };
static const char *levelName(int level) {
  static const char *names[] = {"B", "T", "LT", "LTA"};
  if (level < 0 || level > 3) throw (int)ERR_PARAM;
  return names[level];
}

// A device that signs. The card adds its key for authentication; the remote service has none.
struct PTEID_SigningDevice {
  int type;
  std::string signKey, authKey;
  PTEID_Certificates certs;

  PTEID_SigningDevice(int t, const std::string &ca, bool auth) : type(t), signKey(std::string(t ? "cmd" : "card") + "-sign-key"), authKey(auth ? "card-auth-key" : "") {
    certs.all = {{"Stand-in Root CA", CERT_ROOT}, {ca, CERT_CA}, {HOLDER, CERT_SIGNATURE}};
    if (auth) certs.all.push_back({HOLDER, CERT_AUTHENTICATION});
  }
  virtual ~PTEID_SigningDevice() {}

  PTEID_Certificate *cert(int t) {
    for (PTEID_Certificate &c : certs.all)
      if (c.type == t) return &c;
    throw (int)ERR_NOT_FOUND;
  }

  // 256 bytes, like an RSA-2048 signature, derived from key, mode and data.
  Bytes sign(const Bytes &data, int mode, bool signatureKey) {
    if (data.empty()) throw (int)ERR_PARAM;
    Bytes seed = bytes(type == 0 && !signatureKey ? authKey : signKey);
    seed.push_back((unsigned char)mode);
    seed.insert(seed.end(), data.begin(), data.end());
    Bytes out;
    for (unsigned char i = 0; out.size() < 256; i++) {
      seed.push_back(i);
      Bytes block = sha256(seed);
      out.insert(out.end(), block.begin(), block.end());
    }
    return out;
  }
};

enum { MODE_PKCS, MODE_PSS, MODE_SHA256 = 0x10 };
enum { UNBLOCK_FLAG_NEW_PIN = 1, UNBLOCK_FLAG_PUK_MERGE = 2 };
enum { CARDTYPE_IAS5 = 3 };

struct PTEID_Pin : PTEID_Object {
  unsigned index, id, ref, flags;
  int usage, tries = 3, pukTries = 5;
  std::string label, value;
  bool verified = false;
  PTEID_Pin(unsigned i, unsigned r, int u, const char *l, const char *v) : index(i), id(i + 1), ref(r), flags(0x10), usage(u), label(l), value(v) {}

  // The PIN dialog: a prompt on standard input.
  static std::string ask(const std::string &prompt) {
    char line[256] = "";
    printf("%s: ", prompt.c_str());
    fflush(stdout);
    if (!fgets(line, sizeof line, stdin)) return "";
    line[strcspn(line, "\r\n")] = 0;
    return line;
  }

  bool check(const std::string &pin, unsigned *remaining) {
    bool ok = tries > 0 && pin == value;
    tries = ok ? 3 : (tries > 0 ? tries - 1 : 0);
    verified = ok;
    if (remaining) *remaining = tries;
    return ok;
  }

  bool verify(const char *pin, unsigned *remaining, bool showDlg) {
    return check(pin && *pin ? std::string(pin) : showDlg ? ask(label) : "", remaining);
  }

  bool change(const char *oldPin, const char *newPin, unsigned *remaining, bool showDlg) {
    std::string o = oldPin && *oldPin ? oldPin : showDlg ? ask("Current " + label) : "";
    if (!check(o, remaining)) return false;
    std::string n = newPin && *newPin ? newPin : showDlg ? ask("New " + label) : "";
    if (n.empty()) throw (int)ERR_PARAM;
    value = n;
    return true;
  }

  bool unlock(const char *puk, const char *newPin, unsigned *triesLeft, unsigned f) {
    bool ok = pukTries > 0 && puk && PUK == std::string(puk);
    pukTries = ok ? 5 : (pukTries > 0 ? pukTries - 1 : 0);
    if (ok) {
      tries = 3;
      if (f & UNBLOCK_FLAG_NEW_PIN) {
        if (!newPin || !*newPin) throw (int)ERR_PARAM;
        value = newPin;
      }
    }
    if (triesLeft) *triesLeft = pukTries;
    return ok;
  }
};

struct PTEID_Photo : PTEID_Object {
  PTEID_ByteArray raw, display, cbeff, header, facial, image;
  PTEID_Photo() {
    const unsigned w = 8, h = 10;
    raw.d.assign(w * h, 0xFF);  // blank placeholder: white 8-bit grey pixels
    std::string pgm = "P5\n" + std::to_string(w) + " " + std::to_string(h) + "\n255\n";
    display.d = bytes(pgm);
    display.d.insert(display.d.end(), raw.d.begin(), raw.d.end());
    size_t total = 14 + 20 + 12 + raw.d.size();
    header.d = {'F', 'A', 'C', 0, '0', '1', '0', 0, 0, 0, (unsigned char)(total >> 8), (unsigned char)total, 0, 1};
    facial.d.assign(20, 0);
    facial.d[3] = 20;
    image.d = {1, 0, (unsigned char)(w >> 8), (unsigned char)w, (unsigned char)(h >> 8), (unsigned char)h, 0, 0, 0, 0, 0, 0};
    for (PTEID_ByteArray *part : {&header, &facial, &image, &raw}) cbeff.d.insert(cbeff.d.end(), part->d.begin(), part->d.end());
  }
};

// ---- ICAO application ----
static Bytes tlv(unsigned tag, const Bytes &value) {
  Bytes out;
  if (tag > 0xFF) out.push_back((unsigned char)(tag >> 8));
  out.push_back((unsigned char)tag);
  size_t n = value.size();
  if (n >= 0x100) { out.push_back(0x82); out.push_back((unsigned char)(n >> 8)); }
  else if (n >= 0x80) out.push_back(0x81);
  out.push_back((unsigned char)n);
  out.insert(out.end(), value.begin(), value.end());
  return out;
}

// Values of every element with the given tag, searched through the constructed elements.
static void find(const Bytes &b, size_t from, size_t to, unsigned tag, std::vector<Bytes> &out) {
  while (from < to) {
    unsigned t = b[from++];
    bool constructed = t & 0x20;
    if ((t & 0x1F) == 0x1F) t = t << 8 | b[from++];
    size_t n = b[from++];
    if (n > 0x80) {
      int k = n & 0x7F;
      for (n = 0; k-- > 0;) n = n << 8 | b[from++];
    }
    if (t == tag) out.push_back(Bytes(b.begin() + from, b.begin() + from + n));
    else if (constructed) find(b, from, from + n, tag, out);
    from += n;
  }
}

static std::vector<Bytes> find(const Bytes &b, unsigned tag) {
  std::vector<Bytes> out;
  find(b, 0, b.size(), tag, out);
  return out;
}

struct PTEID_DataGroupReport { bool verified = false; };
struct PTEID_BaseDGReport { PTEID_DataGroupReport report; virtual ~PTEID_BaseDGReport() {} };
struct PTEID_RawDataGroup { PTEID_ByteArray data; };
struct PTEID_ICAO_DG1 { std::string documentNumber; };
struct PTEID_ICAO_DG2 { unsigned count = 0; };
struct PTEID_ICAO_DG3 : PTEID_BaseDGReport { std::vector<Bytes> biometrics; };
struct PTEID_ICAO_DG11 { std::string fullName; };
struct PTEID_DocumentReport { std::map<int, PTEID_DataGroupReport> groups; };
typedef std::vector<int> VectorDataGroupID;
typedef std::vector<Bytes> VectorBiometricInformationDG3;


// The CAN or the MRZ key, as type says, must be exactly the first length bytes of secret.
static void checkSecret(const char *secret, unsigned length, int type) {
  if (type != 0 && type != 1) throw (int)ERR_PARAM;
  std::string expected = type == 0 ? CAN : MRZ_KEY;
  if (!secret || length != expected.size() || strncmp(secret, expected.c_str(), length) != 0) throw (int)ERR_BAD_SECRET;
}

static Bytes fingerprint(unsigned char position) { return bytes(std::string("FIR\0" "010\0", 8)) + Bytes{position} + Bytes(32, 0xFF); }

struct ICAO_Card : PTEID_Object {
  std::map<int, Bytes> groups;
  std::map<int, PTEID_RawDataGroup> raw;
  bool open = false, masterList = false;
  PTEID_ICAO_DG1 dg1;
  PTEID_ICAO_DG2 dg2;
  PTEID_ICAO_DG3 dg3;
  PTEID_ICAO_DG11 dg11;
  PTEID_DocumentReport report;

  explicit ICAO_Card(const PTEID_Photo &photo) {
    groups[1] = tlv(0x61, tlv(0x5F1F, bytes(MRZ)));
    groups[2] = tlv(0x75, tlv(0x7F61, tlv(0x02, {1}) + tlv(0x7F60, tlv(0x5F2E, photo.cbeff.d))));
    groups[3] = tlv(0x63, tlv(0x7F61, tlv(0x02, {2}) + tlv(0x7F60, tlv(0x5F2E, fingerprint(1))) + tlv(0x7F60, tlv(0x5F2E, fingerprint(6)))));
    groups[11] = tlv(0x6B, tlv(0x5F0E, bytes(HOLDER)));
  }

  void authenticate(bool ok) {
    open = false;
    if (!ok) throw (int)ERR_BAD_SECRET;
    open = true;
  }

  // Reading needs open access; the report of the group says whether a master list verified it.
  const Bytes &read(int tag) {
    if (!open) throw (int)ERR_NOT_AUTHENTICATED;
    if (!groups.count(tag)) throw (int)ERR_NOT_FOUND;
    report.groups[tag].verified = masterList;
    return groups[tag];
  }
};

struct PTEID_Card : PTEID_Object, PTEID_SigningDevice {
  std::map<std::string, Bytes> files;
  std::vector<PTEID_Pin> pins;
  PTEID_Photo photo;
  ICAO_Card icao;

  PTEID_Card() : PTEID_SigningDevice(0, "Stand-in Citizen CA", true), icao(photo) {
    pins = {PTEID_Pin(0, 0x81, 1, "Authentication PIN", "1111"), PTEID_Pin(1, 0x82, 2, "Signature PIN", "123456"), PTEID_Pin(2, 0x83, 3, "Address PIN", "0000")};
    files["3F005F00EF02"] = bytes(std::string("NAME=") + HOLDER + ";CIVIL_ID=" + CIVIL_ID + ";DOCUMENT=" + DOC_NUMBER);
    files["3F005F00EF05"] = bytes("ADDRESS=RUA DE TESTE 1, 1000-001 LISBOA");
    files["3F005F00EF07"] = Bytes();
  }

  Bytes &file(const char *id) {
    if (!id || !files.count(id)) throw (int)ERR_NOT_FOUND;
    return files[id];
  }

  Bytes read(const char *id, unsigned offset, unsigned maxLength) {
    Bytes &f = file(id);
    if (offset > f.size()) throw (int)ERR_PARAM;
    size_t n = f.size() - offset;
    if (maxLength && maxLength < n) n = maxLength;
    return Bytes(f.begin() + offset, f.begin() + offset + n);
  }

  unsigned write(const char *id, const PTEID_ByteArray *data, unsigned offset) {
    Bytes &f = file(id);
    if (!data) throw (int)ERR_PARAM;
    if (f.size() < offset + data->d.size()) f.resize(offset + data->d.size());
    std::copy(data->d.begin(), data->d.end(), f.begin() + offset);
    return 1;
  }

  // ISO 7816 status words: wrong length, SELECT answered, GET CHALLENGE derived from the command,
  // any other instruction not supported.
  Bytes apdu(const Bytes &cmd) {
    if (cmd.size() < 4) return {0x67, 0x00};
    if (cmd[1] == 0xA4) return {0x90, 0x00};
    if (cmd[1] == 0x84) {
      Bytes challenge = sha256(cmd);
      challenge.resize(8);
      return challenge + Bytes{0x90, 0x00};
    }
    return {0x6D, 0x00};
  }

  PTEID_Pin &pin(unsigned ref) {
    for (PTEID_Pin &p : pins)
      if (p.ref == ref) return p;
    throw (int)ERR_PARAM;
  }
};

struct PTEID_SigningDeviceFactory {
  PTEID_Card card;
  PTEID_SigningDevice cmd{1, "Stand-in Remote Signing CA", false};

  PTEID_SigningDevice *get(bool allowCC, bool allowCMD) {
    if (allowCC) return &card;
    if (allowCMD) return &cmd;
    throw (int)ERR_NO_DEVICE;
  }
};

// ---- XAdES containers: a header line, one line a file, one line a signature ----
static const std::string HEADER = "XAdES stand-in container";

static Bytes addSignature(PTEID_SigningDevice *dev, const std::string &path, const std::string &files, int level, bool create) {
  const char *name = levelName(level);
  Bytes s = dev->sign(bytes(files + name), MODE_PKCS, true);
  std::string line = std::string("signature|") + name + "|" + HOLDER + "|" + hex(s) + "\n";
  writeAll(path, create ? HEADER + "\n" + files + line : line, !create);
  return s;
}

static PTEID_ByteArray *xades(PTEID_SigningDevice *dev, const char *out, const char **paths, unsigned n, int level, bool individual) {
  if (!dev || !out || (n && !paths)) throw (int)ERR_PARAM;
  std::vector<std::string> lines;
  for (unsigned i = 0; i < n; i++) lines.push_back("file|" + baseName(paths[i]) + "|" + hex(sha256(readAll(paths[i]))) + "\n");
  if (individual) {
    for (unsigned i = 0; i < n; i++) addSignature(dev, std::string(out) + "/" + baseName(paths[i]) + ".asice", lines[i], level, true);
    return nullptr;
  }
  std::string all;
  for (const std::string &l : lines) all += l;
  return new PTEID_ByteArray(addSignature(dev, out, all, level, true));
}

static void signASiC(PTEID_SigningDevice *dev, const char *path, int level) {
  if (!dev || !path) throw (int)ERR_PARAM;
  std::istringstream in(str(readAll(path)));
  std::string line, files;
  if (!std::getline(in, line) || line != HEADER) throw (int)ERR_PARAM;
  while (std::getline(in, line))
    if (line.compare(0, 5, "file|") == 0) files += line + "\n";
  addSignature(dev, path, files, level, false);
}

// ---- PDF ----
struct PTEID_PDFSignature {
  std::string file;
  std::vector<std::pair<std::string, bool>> batch;
  bool timestamp = false, small = false;
  int level = LEVEL_BASIC;
  size_t imageLength = 0;
  unsigned sealWidth = 0, sealHeight = 0;
  std::string signerName, signerId;
};

static const std::string MARK = "%StandInSignature|page=";

static int pageCount(const std::string &s) {
  int n = 0;
  for (size_t p = 0; (p = s.find("/Type", p)) != std::string::npos; p += 5) {
    size_t q = s.find_first_not_of(" \r\n\t", p + 5);
    if (q != std::string::npos && s.compare(q, 5, "/Page") == 0 && (q + 5 == s.size() || !isalpha((unsigned char)s[q + 5]))) n++;
  }
  return n;
}

static std::string existing(const char *path) {
  if (!path) throw (int)ERR_PARAM;
  if (!std::ifstream(path)) throw (int)ERR_NOT_FOUND;
  return path;
}

static int signPdf(PTEID_SigningDevice *dev, PTEID_PDFSignature *sig, int page, const std::string &placement, const char *location, const char *reason, const char *out) {
  if (!dev || !sig || !out) throw (int)ERR_PARAM;
  std::vector<std::pair<std::string, bool>> files(sig->batch);
  if (!sig->file.empty()) files.insert(files.begin(), {sig->file, false});
  if (files.empty()) throw (int)ERR_PARAM;
  std::vector<std::string> pdfs;
  std::vector<int> pages;
  for (auto &f : files) {
    pdfs.push_back(str(readAll(f.first)));
    int count = pageCount(pdfs.back());
    pages.push_back(f.second ? count : page);
    if (pages.back() < 1 || pages.back() > count) throw (int)ERR_PAGE;
  }
  for (size_t i = 0; i < files.size(); i++) {
    std::string target = out;
    if (!sig->batch.empty()) {
      std::string name = baseName(files[i].first);
      target += "/" + name.substr(0, name.rfind('.')) + "_signed.pdf";
    }
    std::ostringstream r;
    r << MARK << pages[i] << "|" << placement << "|location=" << (location ? location : "") << "|reason=" << (reason ? reason : "")
      << "|level=" << levelName(sig->level) << "|timestamp=" << sig->timestamp << "|small=" << sig->small << "|image=" << sig->imageLength
      << "|seal=" << sig->sealWidth << "x" << sig->sealHeight << "|signer=" << HOLDER << "|id=" << CIVIL_ID;
    std::string record = r.str();
    record += "|signature=" + hex(dev->sign(sha256(bytes(pdfs[i] + record)), MODE_SHA256, true)) + "\n";
    writeAll(target, pdfs[i] + "\n" + record);
  }
  sig->signerName = HOLDER;
  sig->signerId = CIVIL_ID;
  return 0;
}

static PTEID_SigningDeviceFactory *factory;

// ---- Exported entry points ----
extern "C" {

void SWIGRegisterExceptionCallback_pteidlib_dotNet(void (*callback)(int)) { onError = callback; }

void delete_PTEID_Object(PTEID_Object *p) { delete p; }

void *new_PTEID_Exception(int code) { return new PTEID_Exception(code); }
void delete_PTEID_Exception(PTEID_Exception *p) { delete p; }
int PTEID_Exception_GetError(PTEID_Exception *p) { return guard([&] { if (!p) throw (int)ERR_PARAM; return (int)p->code; }); }
void *new_PTEID_PACE_ERROR(int code) { return new PTEID_PACE_ERROR(code); }
void delete_PTEID_PACE_ERROR(PTEID_PACE_ERROR *p) { delete p; }
PTEID_Exception *PTEID_PACE_ERROR_SWIGUpcast(PTEID_PACE_ERROR *p) { return p; }

void *new_PTEID_ByteArray(const unsigned char *data, unsigned size) {
  return guard([&] { if (!data && size) throw (int)ERR_PARAM; return new PTEID_ByteArray(Bytes(data, data + size)); });
}
void delete_PTEID_ByteArray(PTEID_ByteArray *p) { delete p; }
unsigned PTEID_ByteArray_Size(PTEID_ByteArray *p) { return p ? (unsigned)p->d.size() : 0; }
const unsigned char *PTEID_ByteArray_GetBytes(PTEID_ByteArray *p) { return p ? p->d.data() : nullptr; }

void delete_PTEID_Certificate(PTEID_Certificate *p) { delete p; }
char *PTEID_Certificate_getOwnerName(PTEID_Certificate *p) { return copy(p->owner); }
void delete_PTEID_Certificates(PTEID_Certificates *p) { delete p; }
int PTEID_Certificates_countAll(PTEID_Certificates *p) { return (int)p->all.size(); }

void *PTEID_SigningDeviceFactory_instance() {
  if (!factory) factory = new PTEID_SigningDeviceFactory();
  return factory;
}
void *PTEID_SigningDeviceFactory_getSigningDevice__SWIG_0(PTEID_SigningDeviceFactory *f, unsigned allowCC, unsigned allowCMD) {
  return guard([&] { return f->get(allowCC, allowCMD); });
}
void *PTEID_SigningDeviceFactory_getSigningDevice__SWIG_1(PTEID_SigningDeviceFactory *f, unsigned allowCC) { return PTEID_SigningDeviceFactory_getSigningDevice__SWIG_0(f, allowCC, 1); }
void *PTEID_SigningDeviceFactory_getSigningDevice__SWIG_2(PTEID_SigningDeviceFactory *f) { return PTEID_SigningDeviceFactory_getSigningDevice__SWIG_0(f, 1, 1); }
void *PTEID_SigningDevice_SWIGDowncast(PTEID_SigningDevice *d, int type) { return type == 0 ? (void *)dynamic_cast<PTEID_Card *>(d) : (void *)d; }

static PTEID_ByteArray *signArray(PTEID_SigningDevice *d, PTEID_ByteArray *data, int mode, bool signatureKey) {
  return guard([&] { if (!data) throw (int)ERR_PARAM; return new PTEID_ByteArray(d->sign(data->d, mode, signatureKey)); });
}

static PTEID_Certificate *certificate(PTEID_SigningDevice *d, int type) { return guard([&] { return d->cert(type); }); }

static std::string sectorPlacement(int sector, bool landscape) { return "sector=" + std::to_string(sector) + "|landscape=" + std::to_string(landscape); }

static std::string coordinatePlacement(double x, double y) {
  std::ostringstream s;
  s << "x=" << x << "|y=" << y;
  return s.str();
}

// The members that the card and the remote signing service share. T is the pointer type the
// managed wrapper holds: the card itself, or the device interface.
#define DEVICE_EXPORTS(P, T) \
  void *P##_Sign__SWIG_0(T *d, PTEID_ByteArray *a, unsigned k) { return signArray(d, a, MODE_PKCS, k); } \
  void *P##_Sign__SWIG_1(T *d, PTEID_ByteArray *a) { return signArray(d, a, MODE_PKCS, false); } \
  void *P##_SignSHA256__SWIG_0(T *d, PTEID_ByteArray *a, unsigned k) { return signArray(d, a, MODE_SHA256, k); } \
  void *P##_SignSHA256__SWIG_1(T *d, PTEID_ByteArray *a) { return signArray(d, a, MODE_SHA256, false); } \
  void *P##_SignXades__SWIG_0(T *d, const char *o, const char **p, unsigned n, int l) { return guard([&] { return xades(d, o, p, n, l, false); }); } \
  void *P##_SignXades__SWIG_1(T *d, const char *o, const char **p, unsigned n) { return P##_SignXades__SWIG_0(d, o, p, n, LEVEL_BASIC); } \
  void *P##_SignXadesT(T *d, const char *o, const char **p, unsigned n) { return P##_SignXades__SWIG_0(d, o, p, n, LEVEL_TIMESTAMP); } \
  void *P##_SignXadesA(T *d, const char *o, const char **p, unsigned n) { return P##_SignXades__SWIG_0(d, o, p, n, LEVEL_LTV); } \
  void P##_SignXadesIndividual(T *d, const char *o, const char **p, unsigned n) { guard([&] { return xades(d, o, p, n, LEVEL_BASIC, true); }); } \
  void P##_SignXadesTIndividual(T *d, const char *o, const char **p, unsigned n) { guard([&] { return xades(d, o, p, n, LEVEL_TIMESTAMP, true); }); } \
  void P##_SignXadesAIndividual(T *d, const char *o, const char **p, unsigned n) { guard([&] { return xades(d, o, p, n, LEVEL_LTV, true); }); } \
  void P##_SignASiC__SWIG_0(T *d, const char *path, int l) { guard([&] { signASiC(d, path, l); }); } \
  void P##_SignASiC__SWIG_1(T *d, const char *path) { P##_SignASiC__SWIG_0(d, path, LEVEL_BASIC); } \
  int P##_SignPDF__SWIG_0(T *d, PTEID_PDFSignature *s, int page, int sector, unsigned landscape, const char *loc, const char *reason, const char *out) { \
    return guard([&] { return signPdf(d, s, page, sectorPlacement(sector, landscape), loc, reason, out); }); } \
  int P##_SignPDF__SWIG_1(T *d, PTEID_PDFSignature *s, int page, double x, double y, const char *loc, const char *reason, const char *out) { \
    return guard([&] { return signPdf(d, s, page, coordinatePlacement(x, y), loc, reason, out); }); } \
  void *P##_getCertificates(T *d) { return &static_cast<PTEID_SigningDevice *>(d)->certs; } \
  void *P##_getCert(T *d, int type) { return certificate(d, type); } \
  void *P##_getRoot(T *d) { return certificate(d, CERT_ROOT); } \
  void *P##_getCA(T *d) { return certificate(d, CERT_CA); } \
  void *P##_getSignature(T *d) { return certificate(d, CERT_SIGNATURE); } \
  void *P##_getAuthentication(T *d) { return certificate(d, CERT_AUTHENTICATION); } \
  int P##_getDeviceType(T *d) { return static_cast<PTEID_SigningDevice *>(d)->type; } \
  void *P##_PTEID_SigningDevice_GetInterfaceCPtr(T *d) { return static_cast<PTEID_SigningDevice *>(d); }

DEVICE_EXPORTS(PTEID_Card, PTEID_Card)
DEVICE_EXPORTS(PTEID_SigningDeviceProxy, PTEID_SigningDevice)

void delete_PTEID_SigningDeviceProxy(PTEID_SigningDevice *d) { delete d; }

PTEID_Object *PTEID_Card_SWIGUpcast(PTEID_Card *c) { return c; }
void delete_PTEID_Card(PTEID_Card *c) { delete c; }
int PTEID_Card_getType(PTEID_Card *) { return CARDTYPE_IAS5; }
void *PTEID_Card_sendAPDU(PTEID_Card *c, PTEID_ByteArray *cmd) {
  return guard([&] { if (!cmd) throw (int)ERR_PARAM; return new PTEID_ByteArray(c->apdu(cmd->d)); });
}
void *PTEID_Card_Sign__SWIG_2(PTEID_Card *c, PTEID_ByteArray *a, int padding, unsigned k) { return signArray(c, a, padding == 1 ? MODE_PSS : MODE_PKCS, k); }
void *PTEID_Card_Sign__SWIG_3(PTEID_Card *c, PTEID_ByteArray *a, int padding) { return PTEID_Card_Sign__SWIG_2(c, a, padding, false); }
void *PTEID_Card_readFile__SWIG_0(PTEID_Card *c, const char *id, unsigned offset, unsigned maxLength) {
  return guard([&] { return new PTEID_ByteArray(c->read(id, offset, maxLength)); });
}
void *PTEID_Card_readFile__SWIG_1(PTEID_Card *c, const char *id, unsigned offset) { return PTEID_Card_readFile__SWIG_0(c, id, offset, 0); }
void *PTEID_Card_readFile__SWIG_2(PTEID_Card *c, const char *id) { return PTEID_Card_readFile__SWIG_0(c, id, 0, 0); }
unsigned PTEID_Card_writeFile__SWIG_0(PTEID_Card *c, const char *id, PTEID_ByteArray *data, unsigned offset) {
  return guard([&] { return c->write(id, data, offset); });
}
unsigned PTEID_Card_writeFile__SWIG_1(PTEID_Card *c, const char *id, PTEID_ByteArray *data) { return PTEID_Card_writeFile__SWIG_0(c, id, data, 0); }
void PTEID_Card_initPaceAuthentication(PTEID_Card *, const char *secret, unsigned length, int type) {
  guard([&] { checkSecret(secret, length, type); });
}
void *PTEID_Card_getPin(PTEID_Card *c, unsigned ref) { return guard([&] { return &c->pin(ref); }); }
void *PTEID_Card_getPhoto(PTEID_Card *c) { return &c->photo; }
void *PTEID_Card_getICAOCard(PTEID_Card *c) { return &c->icao; }

void delete_PTEID_PDFSignature(PTEID_PDFSignature *s) { delete s; }
void *new_PTEID_PDFSignature__SWIG_0() { return new PTEID_PDFSignature(); }
void *new_PTEID_PDFSignature__SWIG_1(const char *path) {
  return guard([&] { PTEID_PDFSignature *s = new PTEID_PDFSignature(); try { s->file = existing(path); } catch (int) { delete s; throw; } return s; });
}
void PTEID_PDFSignature_setFileSigning(PTEID_PDFSignature *s, const char *path) { guard([&] { s->file = existing(path); }); }
void PTEID_PDFSignature_addToBatchSigning__SWIG_1(PTEID_PDFSignature *s, const char *path, unsigned lastPage) {
  guard([&] { s->batch.push_back({existing(path), lastPage != 0}); });
}
void PTEID_PDFSignature_addToBatchSigning__SWIG_0(PTEID_PDFSignature *s, const char *path) { PTEID_PDFSignature_addToBatchSigning__SWIG_1(s, path, 0); }
int PTEID_PDFSignature_getPageCount(PTEID_PDFSignature *s) { return guard([&] { return pageCount(str(readAll(s->file))); }); }
int PTEID_PDFSignature_getOtherPageCount(PTEID_PDFSignature *, const char *path) { return guard([&] { if (!path) throw (int)ERR_PARAM; return pageCount(str(readAll(path))); }); }
void PTEID_PDFSignature_enableTimestamp(PTEID_PDFSignature *s) { s->timestamp = true; }
void PTEID_PDFSignature_setSignatureLevel(PTEID_PDFSignature *s, int level) { guard([&] { levelName(level); s->level = level; }); }
void PTEID_PDFSignature_enableSmallSignatureFormat(PTEID_PDFSignature *s) { s->small = true; }
unsigned PTEID_PDFSignature_isLandscapeFormat(PTEID_PDFSignature *s) {
  return guard([&] {
    std::string pdf = str(readAll(s->file));
    size_t p = pdf.find("/MediaBox");
    double x0, y0, x1, y1;
    return (unsigned)(p != std::string::npos && sscanf(pdf.c_str() + p, "/MediaBox [%lf %lf %lf %lf", &x0, &y0, &x1, &y1) == 4 && x1 - x0 > y1 - y0);
  });
}
char *PTEID_PDFSignature_getOccupiedSectors(PTEID_PDFSignature *s, int page) {
  return guard([&] {
    std::string pdf = str(readAll(s->file)), key = MARK + std::to_string(page) + "|sector=", sectors;
    for (size_t p = 0; (p = pdf.find(key, p)) != std::string::npos; p += key.size())
      sectors += (sectors.empty() ? "" : ",") + std::to_string(atoi(pdf.c_str() + p + key.size()));
    return copy(sectors);
  });
}
void PTEID_PDFSignature_setCustomImage__SWIG_0(PTEID_PDFSignature *s, const unsigned char *, unsigned length) { s->imageLength = length; }
void PTEID_PDFSignature_setCustomSealSize(PTEID_PDFSignature *s, unsigned width, unsigned height) { s->sealWidth = width; s->sealHeight = height; }
void PTEID_PDFSignature_setCustomImage__SWIG_1(PTEID_PDFSignature *s, PTEID_ByteArray *image) {
  guard([&] { if (!image) throw (int)ERR_PARAM; s->imageLength = image->d.size(); });
}
char *PTEID_PDFSignature_getCertificateCitizenName(PTEID_PDFSignature *s) { return copy(s->signerName); }
char *PTEID_PDFSignature_getCertificateCitizenID(PTEID_PDFSignature *s) { return copy(s->signerId); }

PTEID_Object *PTEID_Pin_SWIGUpcast(PTEID_Pin *p) { return p; }
void delete_PTEID_Pin(PTEID_Pin *p) { delete p; }
unsigned PTEID_Pin_AUTH_PIN_get() { return 0x81; }
unsigned PTEID_Pin_SIGN_PIN_get() { return 0x82; }
unsigned PTEID_Pin_ADDR_PIN_get() { return 0x83; }
unsigned PTEID_Pin_getIndex(PTEID_Pin *p) { return p->index; }
unsigned PTEID_Pin_getType(PTEID_Pin *) { return 1; }
unsigned PTEID_Pin_getId(PTEID_Pin *p) { return p->id; }
unsigned PTEID_Pin_getPinRef(PTEID_Pin *p) { return p->ref; }
int PTEID_Pin_getUsageCode(PTEID_Pin *p) { return p->usage; }
unsigned PTEID_Pin_getFlags(PTEID_Pin *p) { return p->flags; }
char *PTEID_Pin_getLabel(PTEID_Pin *p) { return copy(p->label); }
char *PTEID_Pin_getLabelById(PTEID_Pin *, unsigned id) {
  return guard([&] {
    for (PTEID_Pin &p : factory->card.pins)
      if (p.id == id) return copy(p.label);
    throw (int)ERR_PARAM;
  });
}
unsigned PTEID_Pin_unlockPin(PTEID_Pin *p, const char *puk, const char *newPin, unsigned *triesLeft, unsigned flags) {
  return guard([&] { return (unsigned)p->unlock(puk, newPin, triesLeft, flags); });
}
int PTEID_Pin_UNBLOCK_FLAG_NEW_PIN_get() { return UNBLOCK_FLAG_NEW_PIN; }
int PTEID_Pin_UNBLOCK_FLAG_PUK_MERGE_get() { return UNBLOCK_FLAG_PUK_MERGE; }
int PTEID_Pin_getTriesLeft(PTEID_Pin *p) { return p->tries; }
unsigned PTEID_Pin_isVerified(PTEID_Pin *p) { return p->verified; }
unsigned PTEID_Pin_verifyPin__SWIG_2(PTEID_Pin *p, const char *pin, unsigned *remaining, unsigned showDlg) { return p->verify(pin, remaining, showDlg); }
unsigned PTEID_Pin_verifyPin__SWIG_0(PTEID_Pin *p) { return p->verify(nullptr, nullptr, true); }
unsigned PTEID_Pin_verifyPin__SWIG_1(PTEID_Pin *p, const char *pin, unsigned *remaining, unsigned showDlg, void *) { return p->verify(pin, remaining, showDlg); }
unsigned PTEID_Pin_verifyPin__SWIG_3(PTEID_Pin *p, const char *pin, unsigned *remaining) { return p->verify(pin, remaining, true); }
unsigned PTEID_Pin_changePin__SWIG_2(PTEID_Pin *p, const char *oldPin, const char *newPin, unsigned *remaining, const char *, unsigned showDlg) {
  return guard([&] { return (unsigned)p->change(oldPin, newPin, remaining, showDlg); });
}
unsigned PTEID_Pin_changePin__SWIG_0(PTEID_Pin *p) { return PTEID_Pin_changePin__SWIG_2(p, nullptr, nullptr, nullptr, nullptr, 1); }
unsigned PTEID_Pin_changePin__SWIG_1(PTEID_Pin *p, const char *o, const char *n, unsigned *r, const char *name, unsigned showDlg, void *) { return PTEID_Pin_changePin__SWIG_2(p, o, n, r, name, showDlg); }
unsigned PTEID_Pin_changePin__SWIG_3(PTEID_Pin *p, const char *o, const char *n, unsigned *r, const char *name) { return PTEID_Pin_changePin__SWIG_2(p, o, n, r, name, 1); }

PTEID_Object *PTEID_Photo_SWIGUpcast(PTEID_Photo *p) { return p; }
void delete_PTEID_Photo(PTEID_Photo *p) { delete p; }
void *PTEID_Photo_getphotoRAW(PTEID_Photo *p) { return &p->raw; }
void *PTEID_Photo_getphoto(PTEID_Photo *p) { return &p->display; }
void *PTEID_Photo_getphotoCbeff(PTEID_Photo *p) { return &p->cbeff; }
void *PTEID_Photo_getphotoFacialrechdr(PTEID_Photo *p) { return &p->header; }
void *PTEID_Photo_getphotoFacialinfo(PTEID_Photo *p) { return &p->facial; }
void *PTEID_Photo_getphotoImageinfo(PTEID_Photo *p) { return &p->image; }

PTEID_Object *ICAO_Card_SWIGUpcast(ICAO_Card *c) { return c; }
void delete_ICAO_Card(ICAO_Card *c) { delete c; }
void *ICAO_Card_getAvailableDatagroups(ICAO_Card *c) {
  VectorDataGroupID *v = new VectorDataGroupID();
  for (auto &g : c->groups) v->push_back(g.first);
  return v;
}
void *ICAO_Card_GetDocumentReport(ICAO_Card *c) { return &c->report; }
void ICAO_Card_initPaceAuthentication(ICAO_Card *c, const char *secret, unsigned length, int type) {
  guard([&] { bool ok = true; try { checkSecret(secret, length, type); } catch (int) { ok = false; } c->authenticate(ok); });
}
void ICAO_Card_initBACAuthentication(ICAO_Card *c, const char *mrz) { guard([&] { c->authenticate(mrz && std::string(mrz) == MRZ_KEY); }); }
void *ICAO_Card_readDatagroupRaw(ICAO_Card *c, int tag) {
  return guard([&] { PTEID_RawDataGroup &r = c->raw[tag]; r.data.d = c->read(tag); return &r; });
}
void *ICAO_Card_readDataGroup1(ICAO_Card *c) {
  return guard([&] { c->dg1.documentNumber = str(find(c->read(1), 0x5F1F).at(0)).substr(5, 9); return &c->dg1; });
}
void *ICAO_Card_readDataGroup2(ICAO_Card *c) {
  return guard([&] { c->dg2.count = (unsigned)find(c->read(2), 0x7F60).size(); return &c->dg2; });
}
void *ICAO_Card_readDataGroup3(ICAO_Card *c) {
  return guard([&] { c->dg3.biometrics = find(c->read(3), 0x5F2E); c->dg3.report = c->report.groups[3]; return &c->dg3; });
}
void *ICAO_Card_readDataGroup11(ICAO_Card *c) {
  return guard([&] { c->dg11.fullName = str(find(c->read(11), 0x5F0E).at(0)); return &c->dg11; });
}
void ICAO_Card_loadMasterList(ICAO_Card *c, const char *path) {
  guard([&] { if (!path) throw (int)ERR_PARAM; c->masterList = str(readAll(path)).find(CSCA) != std::string::npos; });
}
void ICAO_Card_resetCardState(ICAO_Card *c) { c->open = false; }

void delete_VectorDataGroupID(VectorDataGroupID *v) { delete v; }
unsigned VectorDataGroupID_size(VectorDataGroupID *v) { return (unsigned)v->size(); }
int VectorDataGroupID_getitem(VectorDataGroupID *v, int i) { return guard([&] { if (i < 0 || i >= (int)v->size()) throw (int)ERR_PARAM; return (*v)[i]; }); }
void delete_VectorBiometricInformationDG3(VectorBiometricInformationDG3 *v) { delete v; }
unsigned VectorBiometricInformationDG3_size(VectorBiometricInformationDG3 *v) { return (unsigned)v->size(); }
void delete_PTEID_RawDataGroup(PTEID_RawDataGroup *r) { delete r; }
void *PTEID_RawDataGroup_getData(PTEID_RawDataGroup *r) { return &r->data; }
void delete_PTEID_DataGroupReport(PTEID_DataGroupReport *r) { delete r; }
unsigned PTEID_DataGroupReport_isVerified(PTEID_DataGroupReport *r) { return r->verified; }
void delete_PTEID_DocumentReport(PTEID_DocumentReport *r) { delete r; }
void *PTEID_DocumentReport_getDataGroupReport(PTEID_DocumentReport *r, int tag) { return r->groups.count(tag) ? &r->groups[tag] : nullptr; }
void delete_PTEID_BaseDGReport(PTEID_BaseDGReport *r) { delete r; }
void *PTEID_BaseDGReport_GetReport(PTEID_BaseDGReport *r) { return &r->report; }
void delete_PTEID_ICAO_DG1(PTEID_ICAO_DG1 *d) { delete d; }
char *PTEID_ICAO_DG1_documentNumber(PTEID_ICAO_DG1 *d) { return copy(d->documentNumber); }
void delete_PTEID_ICAO_DG2(PTEID_ICAO_DG2 *d) { delete d; }
unsigned PTEID_ICAO_DG2_numberOfbiometrics(PTEID_ICAO_DG2 *d) { return d->count; }
PTEID_BaseDGReport *PTEID_ICAO_DG3_SWIGUpcast(PTEID_ICAO_DG3 *d) { return d; }
void delete_PTEID_ICAO_DG3(PTEID_ICAO_DG3 *d) { delete d; }
unsigned PTEID_ICAO_DG3_numberOfbiometrics(PTEID_ICAO_DG3 *d) { return (unsigned)d->biometrics.size(); }
void *PTEID_ICAO_DG3_biometricInformation(PTEID_ICAO_DG3 *d) { return new VectorBiometricInformationDG3(d->biometrics); }
void *PTEID_ICAO_DG3_GetReport(PTEID_ICAO_DG3 *d) { return &d->report; }
void delete_PTEID_ICAO_DG11(PTEID_ICAO_DG11 *d) { delete d; }
char *PTEID_ICAO_DG11_fullName(PTEID_ICAO_DG11 *d) { return copy(d->fullName); }

}
