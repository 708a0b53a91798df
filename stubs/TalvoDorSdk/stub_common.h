// Shared by the native stand-ins of "TalvoDorSdk" and "TalvoDor_Toolbox" (the vendor's PDF SDKs,
// which have no source here): last-error state, UTF-16 strings as .NET marshals them (CharSet.Unicode),
// the stream descriptor of TalvoDor.Internal.NativeStreamDescriptor, and documents held by qpdf.
#pragma once
#include <cstdint>
#include <cstring>
#include <memory>
#include <string>
#include <vector>
#include <qpdf/QPDF.hh>
#include <qpdf/QPDFExc.hh>
#include <qpdf/QPDFWriter.hh>
#include <qpdf/Buffer.hh>

#define STUB_API extern "C" __attribute__((visibility("default")))
typedef int BOOL;  // .NET marshals bool as a 4-byte Win32 BOOL

// Error codes read by TalvoDor.Internal.NativeBase.CreateException.
enum { E_SUCCESS = 0, E_GENERIC = 1, E_ILLEGAL_ARGUMENT = 2, E_ILLEGAL_STATE = 3, E_NOT_SUPPORTED = 4,
       E_NOT_FOUND = 5, E_LICENSE = 6, E_PASSWORD = 7, E_CORRUPT = 8, E_IO = 9 };

namespace stub {

inline thread_local int lastError = E_SUCCESS;
inline thread_local std::u16string lastMessage;

inline std::u16string toU16(const std::string& s)
{
    // UTF-8 to UTF-16 (enough for messages, names and extracted text).
    std::u16string r;
    for (size_t i = 0; i < s.size();) {
        unsigned char c = s[i];
        uint32_t cp; int n;
        if (c < 0x80) { cp = c; n = 1; }
        else if ((c >> 5) == 6) { cp = c & 0x1f; n = 2; }
        else if ((c >> 4) == 14) { cp = c & 0x0f; n = 3; }
        else { cp = c & 0x07; n = 4; }
        for (int k = 1; k < n && i + k < s.size(); ++k) cp = (cp << 6) | (s[i + k] & 0x3f);
        i += n;
        if (cp >= 0x10000) { cp -= 0x10000; r += char16_t(0xD800 + (cp >> 10)); r += char16_t(0xDC00 + (cp & 0x3ff)); }
        else r += char16_t(cp);
    }
    return r;
}

inline std::string toUtf8(const char16_t* s)
{
    std::string r;
    if (!s) return r;
    for (; *s; ++s) {
        uint32_t cp = *s;
        if (cp >= 0xD800 && cp < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { cp = 0x10000 + ((cp - 0xD800) << 10) + (s[1] - 0xDC00); ++s; }
        if (cp < 0x80) r += char(cp);
        else if (cp < 0x800) { r += char(0xC0 | (cp >> 6)); r += char(0x80 | (cp & 0x3f)); }
        else if (cp < 0x10000) { r += char(0xE0 | (cp >> 12)); r += char(0x80 | ((cp >> 6) & 0x3f)); r += char(0x80 | (cp & 0x3f)); }
        else { r += char(0xF0 | (cp >> 18)); r += char(0x80 | ((cp >> 12) & 0x3f)); r += char(0x80 | ((cp >> 6) & 0x3f)); r += char(0x80 | (cp & 0x3f)); }
    }
    return r;
}

// Every entry point starts with a clean error state, so a false/0/null result without an error
// means "no value" to ThrowLastError(true).
inline void clearError() { lastError = E_SUCCESS; lastMessage.clear(); }

inline void setError(int code, const std::string& message) { lastError = code; lastMessage = toU16(message); }

// The two-call string pattern of the bindings: a null buffer asks for the size (with the
// terminating 0); a buffer at least that large receives the text.
inline size_t copyString(const std::u16string& s, char16_t* buffer, size_t size)
{
    size_t needed = s.size() + 1;
    if (buffer && size >= needed) {
        std::memcpy(buffer, s.data(), s.size() * sizeof(char16_t));
        buffer[s.size()] = 0;
    }
    return needed;
}

// Layout of TalvoDor.Internal.NativeStreamDescriptor (.NET callbacks over a System.IO.Stream).
struct StreamDescriptor {
    int64_t (*getLength)(void*);
    int (*seek)(void*, int64_t);
    int64_t (*tell)(void*);
    size_t (*read)(void*, void*, size_t);
    size_t (*write)(void*, const void*, size_t);
    void (*release)(void*);
    void* handle;
};

// Reads the whole stream (from its start) and releases the descriptor.
inline bool readAll(const StreamDescriptor* d, std::string& out)
{
    out.clear();
    if (!d || !d->read) { setError(E_ILLEGAL_ARGUMENT, "The stream cannot be read."); return false; }
    if (d->seek) d->seek(d->handle, 0);
    std::vector<char> buf(65536);
    bool ok = true;
    for (;;) {
        size_t n = d->read(d->handle, buf.data(), buf.size());
        if (n == SIZE_MAX) { ok = false; setError(E_IO, "Error while reading the stream."); break; }
        if (n == 0) break;
        out.append(buf.data(), n);
    }
    if (d->release) d->release(d->handle);
    return ok;
}

// Writes the bytes to the stream, then releases the descriptor.
inline bool writeAll(StreamDescriptor& d, const std::string& data)
{
    bool ok = d.write != nullptr;
    for (size_t pos = 0; ok && pos < data.size();) {
        size_t chunk = std::min<size_t>(data.size() - pos, 1 << 20);
        size_t n = d.write(d.handle, data.data() + pos, chunk);
        if (n != chunk) ok = false;
        pos += chunk;
    }
    if (d.release) d.release(d.handle);
    d.release = nullptr;
    if (!ok) setError(E_IO, "Error while writing the output stream.");
    return ok;
}

// A stream over bytes owned by the native side, handed to .NET as a descriptor (NativeStream).
struct MemoryStream {
    std::string data;
    int64_t pos = 0;
    static void fill(StreamDescriptor& d, std::string bytes)
    {
        auto* m = new MemoryStream{std::move(bytes)};
        d.getLength = [](void* h) -> int64_t { return int64_t(static_cast<MemoryStream*>(h)->data.size()); };
        d.seek = [](void* h, int64_t p) -> int {
            auto* m = static_cast<MemoryStream*>(h);
            if (p < 0 || p > int64_t(m->data.size())) return 0;
            m->pos = p; return 1;
        };
        d.tell = [](void* h) -> int64_t { return static_cast<MemoryStream*>(h)->pos; };
        d.read = [](void* h, void* b, size_t n) -> size_t {
            auto* m = static_cast<MemoryStream*>(h);
            size_t k = std::min<size_t>(n, m->data.size() - size_t(m->pos));
            std::memcpy(b, m->data.data() + m->pos, k);
            m->pos += int64_t(k);
            return k;
        };
        d.write = nullptr;
        d.release = [](void* h) { delete static_cast<MemoryStream*>(h); };
        d.handle = m;
    }
};

// Base of every object handed out as a handle; the Release functions delete it.
struct Object { virtual ~Object() = default; };

// The object behind a handle, or null with E_ILLEGAL_ARGUMENT when it is of another kind.
template <typename T> T* as(void* handle)
{
    auto* t = dynamic_cast<T*>(static_cast<Object*>(handle));
    if (!t) setError(E_ILLEGAL_ARGUMENT, "Invalid handle.");
    return t;
}

// A PDF opened by qpdf, with the bytes and password it was opened from. Shared, so that pages
// copied to another document stay readable after the source Document is closed.
struct PdfData {
    std::string bytes;
    std::string password;
    std::shared_ptr<QPDF> qpdf;
};

// Maps a qpdf error to the error state (wrong password, damaged file, ...).
inline void setQpdfError(const std::exception& e)
{
    if (auto* q = dynamic_cast<const QPDFExc*>(&e)) {
        if (q->getErrorCode() == qpdf_e_password) { setError(E_PASSWORD, "The password is missing or wrong."); return; }
        setError(E_CORRUPT, q->getMessageDetail().empty() ? q->what() : q->getMessageDetail());
        return;
    }
    setError(E_GENERIC, e.what());
}

inline std::shared_ptr<PdfData> openPdf(std::string bytes, const std::string& password)
{
    auto d = std::make_shared<PdfData>();
    d->bytes = std::move(bytes);
    d->password = password;
    d->qpdf = std::make_shared<QPDF>();
    d->qpdf->setSuppressWarnings(true);
    d->qpdf->processMemoryFile("document", d->bytes.data(), d->bytes.size(), password.empty() ? nullptr : password.c_str());
    return d;
}

// Runs f and turns exceptions into the error state; returns fail on exception.
template <typename R, typename F> R guarded(R fail, F f)
{
    clearError();
    try {
        return f();
    } catch (std::exception& e) {
        setQpdfError(e);
    }
    return fail;
}

// A document handle.
struct Document : Object {
    std::shared_ptr<PdfData> pdf;
};

inline Document* newDocument(std::string bytes, const std::string& password)
{
    auto* d = new Document;
    d->pdf = openPdf(std::move(bytes), password);
    return d;
}

// Serialises a qpdf document (decrypted unless the encryption is kept).
inline std::string writePdf(QPDF& q, bool preserveEncryption = false)
{
    QPDFWriter w(q);
    w.setOutputMemory();
    w.setPreserveEncryption(preserveEncryption);
    w.setStaticID(false);
    w.write();
    auto buf = w.getBufferSharedPointer();
    return std::string(reinterpret_cast<const char*>(buf->getBuffer()), buf->getSize());
}

}  // namespace stub

// The entry points both libraries export, under their own prefixes (TalvoDor/TalvoDorPdf for
// TalvoDorSdk, Ptx/PtxPdf for TalvoDor_Toolbox): the error state, Release, the licence (no key
// exists for these stand-ins: every key is refused), and opening and closing a document.
#define STUB_COMMON_ENTRY_POINTS(P, PPdf)                                                                 \
    STUB_API int P##_GetLastError() { return stub::lastError; }                                           \
                                                                                                          \
    STUB_API size_t P##_GetLastErrorMessageW(char16_t* buffer, size_t size)                               \
    {                                                                                                     \
        return stub::lastMessage.empty() ? 0 : stub::copyString(stub::lastMessage, buffer, size);         \
    }                                                                                                     \
                                                                                                          \
    STUB_API void P##_Release(void* handle) { delete static_cast<stub::Object*>(handle); }                \
                                                                                                          \
    STUB_API BOOL P##_Sdk_InitializeW(const char16_t* license, const char16_t* producerSuffix)            \
    {                                                                                                     \
        stub::clearError();                                                                               \
        stub::setError(E_LICENSE, "The license key is not valid.");                                       \
        return 0;                                                                                         \
    }                                                                                                     \
                                                                                                          \
    STUB_API void* PPdf##_Document_OpenW(const stub::StreamDescriptor* stream, const char16_t* password)  \
    {                                                                                                     \
        return stub::guarded<void*>(nullptr, [&]() -> void* {                                             \
            std::string bytes;                                                                            \
            if (!stub::readAll(stream, bytes)) return nullptr;                                            \
            return stub::newDocument(std::move(bytes), stub::toUtf8(password));                           \
        });                                                                                               \
    }                                                                                                     \
                                                                                                          \
    STUB_API BOOL PPdf##_Document_Close(void* handle)                                                     \
    {                                                                                                     \
        stub::clearError();                                                                               \
        delete static_cast<stub::Object*>(handle);                                                        \
        return 1;                                                                                         \
    }
