// Stand-in for the native library "TalvoDorSdk" (vendor PDF SDK, no source here), P/Invoked by the
// .NET binding 026_TalvoDor. Only the functions the suite reaches (PribeVia, 020) are here:
// licence initialisation (refuses every key: no licence exists), documents (open, page count,
// signed?, permissions), assembly (merge / split), PDF/A analysis and conversion with an embedded
// invoice XML (Factur-X), signature and encryption removal, image to PDF.
// The PDF work is done by qpdf (libqpdf, Debian libqpdf-dev), PDF/A conversion by ghostscript
// (libgs, Debian libgs-dev), image decoding by stb_image (Debian libstb-dev).
#include "stub_common.h"

#include <qpdf/QPDFAcroFormDocumentHelper.hh>
#include <qpdf/QPDFEFStreamObjectHelper.hh>
#include <qpdf/QPDFEmbeddedFileDocumentHelper.hh>
#include <qpdf/QPDFFileSpecObjectHelper.hh>
#include <qpdf/QPDFPageDocumentHelper.hh>
#include <qpdf/QPDFPageObjectHelper.hh>
#include <qpdf/QUtil.hh>
#include <ghostscript/iapi.h>
#include <ghostscript/ierrors.h>
#include <stb/stb_image.h>

#include <algorithm>
#include <cstdio>
#include <fstream>
#include <functional>
#include <mutex>
#include <set>
#include <sstream>
#include <unistd.h>

using namespace stub;

namespace {

// Conformance codes of TalvoDor.Pdf.Conformance (Value): PDF/A-1b 0x1401, 1a 0x1402,
// 2b 0x1701, 2u 0x1702, 2a 0x1703, 3b 0x1711, 3u 0x1712, 3a 0x1713.
struct PdfALevel { int part; char level; };

bool decodeConformance(int code, PdfALevel& r)
{
    switch (code) {
    case 0x1401: r = {1, 'B'}; return true;
    case 0x1402: r = {1, 'A'}; return true;
    case 0x1701: r = {2, 'B'}; return true;
    case 0x1702: r = {2, 'U'}; return true;
    case 0x1703: r = {2, 'A'}; return true;
    case 0x1711: r = {3, 'B'}; return true;
    case 0x1712: r = {3, 'U'}; return true;
    case 0x1713: r = {3, 'A'}; return true;
    }
    return false;
}

// Enum values of TalvoDor.PdfA.Conversion (EventSeverity, EventCategory, EventCode, AFRelationship,
// InvoiceType) and TalvoDor.Sign.SignatureRemoval.
enum { SEV_INFORMATION = 1, SEV_WARNING = 2, SEV_ERROR = 3 };
enum { CAT_VISUAL_DIFFERENCES = 1, CAT_CONVERTED_FONT = 0x20, CAT_CONVERTED_EMBEDDED_FILE = 0x4000 };
enum { CODE_GENERIC = 1, CODE_COPIED_EMBEDDED_FILE = 251658240 };
enum { AF_SOURCE = 1, AF_DATA = 2, AF_ALTERNATIVE = 3, AF_SUPPLEMENT = 4, AF_UNSPECIFIED = 5 };
enum { INVOICE_ZUGFERD = 1, INVOICE_FACTURX = 2 };
enum { REMOVE_NONE = 1, REMOVE_SIGNED = 2, REMOVE_ALL = 3 };

bool isSigned(QPDF& q)
{
    QPDFAcroFormDocumentHelper af(q);
    if (!af.hasAcroForm()) return false;
    for (auto& field : af.getFormFields())
        if (field.getFieldType() == "/Sig" && field.getValue().isDictionary()) return true;
    return false;
}

// ---- Document assembly --------------------------------------------------------------------------

struct Assembler : Object {
    StreamDescriptor out{};
    QPDF target;
    std::vector<std::shared_ptr<PdfData>> sources;  // kept alive until the output is written
    std::set<QPDFObjGen> added;
    bool assembled = false;
    ~Assembler() override
    {
        if (out.release) out.release(out.handle);
    }
};

// ---- PDF/A --------------------------------------------------------------------------------------

struct AnalysisOptions : Object {
    int conformance = 0x1701;  // PDF/A-2b
};

struct Validator : Object {};

struct AnalysisResult : Object {
    std::shared_ptr<PdfData> pdf;
    int conformance = 0x1701;
    bool conforming = false;
    std::vector<std::string> errors;
};

// The XMP value of a pdfaid property, written as attribute or as element.
std::string xmpValue(const std::string& xmp, const std::string& name)
{
    for (char quote : {'\'', '"'}) {
        size_t p = xmp.find(name + "=" + quote);
        if (p != std::string::npos) {
            p += name.size() + 2;
            return xmp.substr(p, xmp.find(quote, p) - p);
        }
    }
    size_t p = xmp.find("<" + name + ">");
    if (p == std::string::npos) return "";
    p += name.size() + 2;
    return xmp.substr(p, xmp.find('<', p) - p);
}

std::string metadataOf(QPDF& q)
{
    auto md = q.getRoot().getKey("/Metadata");
    if (!md.isStream()) return "";
    auto data = md.getStreamData(qpdf_dl_all);
    return std::string(reinterpret_cast<const char*>(data->getBuffer()), data->getSize());
}

bool fontEmbedded(QPDFObjectHandle font)
{
    if (!font.isDictionary()) return true;
    std::string subtype = font.getKey("/Subtype").isName() ? font.getKey("/Subtype").getName() : "";
    if (subtype == "/Type3") return true;
    if (subtype == "/Type0") {
        auto d = font.getKey("/DescendantFonts");
        return d.isArray() && d.getArrayNItems() > 0 && fontEmbedded(d.getArrayItem(0));
    }
    auto fd = font.getKey("/FontDescriptor");
    return fd.isDictionary() && (fd.hasKey("/FontFile") || fd.hasKey("/FontFile2") || fd.hasKey("/FontFile3"));
}

// The checks of this stand-in: the claim of the XMP metadata (part and level), an output intent,
// no encryption, embedded fonts, and the rules on embedded files of each part.
void analyse(QPDF& q, PdfALevel want, std::vector<std::string>& errors)
{
    if (q.isEncrypted()) errors.push_back("The document is encrypted.");
    std::string xmp = metadataOf(q);
    std::string part = xmpValue(xmp, "pdfaid:part");
    std::string level = xmpValue(xmp, "pdfaid:conformance");
    char have = level.empty() ? 0 : char(toupper(level[0]));
    bool levelOk = want.level == 'B' ? (have == 'B' || have == 'U' || have == 'A')
                 : want.level == 'U' ? (have == 'U' || have == 'A') : have == 'A';
    if (part != std::to_string(want.part) || !levelOk)
        errors.push_back("The XMP metadata do not claim PDF/A-" + std::to_string(want.part) + char(tolower(want.level)) + ".");
    bool intent = false;
    auto intents = q.getRoot().getKey("/OutputIntents");
    for (int i = 0; intents.isArray() && i < intents.getArrayNItems(); ++i) {
        auto oi = intents.getArrayItem(i);
        if (oi.isDictionary() && oi.getKey("/S").isNameAndEquals("/GTS_PDFA1") && oi.getKey("/DestOutputProfile").isStream())
            intent = true;
    }
    if (!intent) errors.push_back("The PDF/A output intent is missing.");
    int pageNo = 0;
    for (auto& page : QPDFPageDocumentHelper(q).getAllPages()) {
        ++pageNo;
        auto fonts = page.getAttribute("/Resources", false).getKey("/Font");
        if (!fonts.isDictionary()) continue;
        for (auto& key : fonts.getKeys())
            if (!fontEmbedded(fonts.getKey(key)))
                errors.push_back("Page " + std::to_string(pageNo) + ": the font " + key + " is not embedded.");
    }
    auto files = QPDFEmbeddedFileDocumentHelper(q).getEmbeddedFiles();
    if (want.part == 1 && !files.empty()) errors.push_back("PDF/A-1 allows no embedded file.");
    if (want.part == 3)
        for (auto& f : files)
            if (!f.second->getObjectHandle().hasKey("/AFRelationship"))
                errors.push_back("The embedded file " + f.first + " has no AFRelationship.");
}

typedef void (*ConversionEventCallback)(void* ctx, const char16_t* dataPart, const char16_t* message, int severity,
                                        int category, int code, const char16_t* context, int pageNo);

struct Converter : Object {
    std::vector<std::pair<void*, ConversionEventCallback>> handlers;
    bool hasInvoice = false;
    int invoiceType = INVOICE_FACTURX;
    std::string invoice;
    int afRelationship = 0;

    void raise(int severity, int category, int code, const std::string& message, const std::string& context)
    {
        auto m = toU16(message), c = toU16(context), part = toU16("");
        for (auto& h : handlers) h.second(h.first, part.c_str(), m.c_str(), severity, category, code, c.c_str(), 0);
    }
};

// ghostscript's pdfwrite does the PDF/A conversion (one instance per process at a time).
std::mutex gsMutex;
const char* const iccProfile = "/usr/share/color/icc/ghostscript/srgb.icc";

int gsOut(void* handle, const char* s, int len)
{
    static_cast<std::string*>(handle)->append(s, size_t(len));
    return len;
}

bool ghostscriptPdfA(const std::string& in, int part, std::string& out, std::string& log)
{
    if (access(iccProfile, R_OK) != 0) {
        log = std::string("The colour profile ") + iccProfile + " is missing (package ghostscript).";
        return false;
    }
    char dir[] = "/tmp/talvodorsdk-XXXXXX";
    if (!mkdtemp(dir)) { log = "Cannot create a temporary directory."; return false; }
    std::string d = dir, inFile = d + "/in.pdf", outFile = d + "/out.pdf", defFile = d + "/pdfa_def.ps";
    std::ofstream(inFile, std::ios::binary) << in;
    std::ofstream(defFile) << "[/_objdef {icc_PDFA} /type /stream /OBJ pdfmark\n"
                              "[{icc_PDFA} <</N 3>> /PUT pdfmark\n"
                              "[{icc_PDFA} (" << iccProfile << ") (r) file /PUT pdfmark\n"
                              "[/_objdef {OutputIntent_PDFA} /type /dict /OBJ pdfmark\n"
                              "[{OutputIntent_PDFA} <</Type /OutputIntent /S /GTS_PDFA1 /DestOutputProfile {icc_PDFA}"
                              " /OutputConditionIdentifier (sRGB)>> /PUT pdfmark\n"
                              "[{Catalog} <</OutputIntents [ {OutputIntent_PDFA} ]>> /PUT pdfmark\n";
    std::vector<std::string> args = {"gs", "-q", "-dPDFA=" + std::to_string(part), "-dBATCH", "-dNOPAUSE",
                                     "-dPDFACompatibilityPolicy=1", "-sColorConversionStrategy=RGB",
                                     "-sDEVICE=pdfwrite", std::string("--permit-file-read=") + iccProfile,
                                     "-sOutputFile=" + outFile, defFile, inFile};
    std::vector<char*> argv;
    for (auto& a : args) argv.push_back(const_cast<char*>(a.c_str()));
    int code;
    {
        std::lock_guard<std::mutex> lock(gsMutex);
        void* gs = nullptr;
        code = gsapi_new_instance(&gs, &log);
        if (code >= 0) {
            gsapi_set_stdio(gs, nullptr, gsOut, gsOut);
            gsapi_set_arg_encoding(gs, GS_ARG_ENCODING_UTF8);
            code = gsapi_init_with_args(gs, int(argv.size()), argv.data());
            int exitCode = gsapi_exit(gs);
            if (code == 0 || code == gs_error_Quit) code = exitCode;
            gsapi_delete_instance(gs);
        }
    }
    std::ifstream f(outFile, std::ios::binary);
    out.assign(std::istreambuf_iterator<char>(f), std::istreambuf_iterator<char>());
    for (auto& file : {inFile, outFile, defFile}) unlink(file.c_str());
    rmdir(dir);
    return code >= 0 && !out.empty();
}

// Factur-X / ZUGFeRD: the profile named in the invoice XML (GuidelineSpecifiedDocumentContextParameter).
std::string invoiceProfile(const std::string& xml)
{
    size_t p = xml.find("GuidelineSpecifiedDocumentContextParameter");
    std::string id;
    if (p != std::string::npos) {
        size_t a = xml.find("ID>", p);
        size_t b = a == std::string::npos ? a : xml.find('<', a);
        if (b != std::string::npos) id = xml.substr(a + 3, b - a - 3);
    }
    std::transform(id.begin(), id.end(), id.begin(), ::tolower);
    if (id.find("extended") != std::string::npos) return "EXTENDED";
    if (id.find("basicwl") != std::string::npos) return "BASIC WL";
    if (id.find("basic") != std::string::npos) return "BASIC";
    if (id.find("minimum") != std::string::npos) return "MINIMUM";
    if (id.find("xrechnung") != std::string::npos) return "XRECHNUNG";
    return "EN 16931";
}

// Embeds the invoice as an associated file of the document and declares it in the XMP metadata.
void embedInvoice(QPDF& q, const Converter& c, std::string& xmp)
{
    bool facturx = c.invoiceType != INVOICE_ZUGFERD;
    std::string name = facturx ? "factur-x.xml" : "zugferd-invoice.xml";
    std::string ns = facturx ? "urn:factur-x:pdfa:CrossIndustryDocument:invoice:1p0#"
                             : "urn:zugferd:pdfa:CrossIndustryDocument:invoice:2p0#";
    std::string profile = invoiceProfile(c.invoice);
    int af = c.afRelationship ? c.afRelationship
                              : (profile == "MINIMUM" || profile == "BASIC WL" ? AF_DATA : AF_ALTERNATIVE);
    static const char* afNames[] = {"", "/Source", "/Data", "/Alternative", "/Supplement", "/Unspecified"};
    std::string now = QUtil::qpdf_time_to_pdf_time(QUtil::get_current_qpdf_time());

    auto ef = QPDFEFStreamObjectHelper::createEFStream(q, c.invoice);
    ef.setSubtype("text/xml").setModDate(now);
    auto fs = QPDFFileSpecObjectHelper::createFileSpec(q, name, ef);
    fs.setDescription("Invoice " + profile);
    fs.getObjectHandle().replaceKey("/AFRelationship", QPDFObjectHandle::newName(afNames[af]));
    QPDFEmbeddedFileDocumentHelper(q).replaceEmbeddedFile(name, fs);
    auto root = q.getRoot();
    auto afArray = root.getKey("/AF");
    if (!afArray.isArray()) {
        afArray = QPDFObjectHandle::newArray();
        root.replaceKey("/AF", afArray);
    }
    afArray.appendItem(fs.getObjectHandle());

    std::string prop = "<rdf:li rdf:parseType=\"Resource\"><pdfaProperty:name>%s</pdfaProperty:name>"
                       "<pdfaProperty:valueType>Text</pdfaProperty:valueType><pdfaProperty:category>external"
                       "</pdfaProperty:category><pdfaProperty:description>%s</pdfaProperty:description></rdf:li>";
    auto property = [&](const std::string& n, const std::string& d) {
        std::string s = prop;
        s.replace(s.find("%s"), 2, n);
        s.replace(s.find("%s"), 2, d);
        return s;
    };
    std::string block =
        "<rdf:Description rdf:about=\"\" xmlns:fx=\"" + ns + "\">"
        "<fx:DocumentType>INVOICE</fx:DocumentType><fx:DocumentFileName>" + name + "</fx:DocumentFileName>"
        "<fx:Version>1.0</fx:Version><fx:ConformanceLevel>" + profile + "</fx:ConformanceLevel></rdf:Description>\n"
        "<rdf:Description rdf:about=\"\" xmlns:pdfaExtension=\"http://www.aiim.org/pdfa/ns/extension/\" "
        "xmlns:pdfaSchema=\"http://www.aiim.org/pdfa/ns/schema#\" xmlns:pdfaProperty=\"http://www.aiim.org/pdfa/ns/property#\">"
        "<pdfaExtension:schemas><rdf:Bag><rdf:li rdf:parseType=\"Resource\">"
        "<pdfaSchema:schema>Factur-X PDFA Extension Schema</pdfaSchema:schema>"
        "<pdfaSchema:namespaceURI>" + ns + "</pdfaSchema:namespaceURI><pdfaSchema:prefix>fx</pdfaSchema:prefix>"
        "<pdfaSchema:property><rdf:Seq>" +
        property("DocumentFileName", "Name of the embedded XML invoice file") +
        property("DocumentType", "INVOICE") + property("Version", "Version of the XML schema") +
        property("ConformanceLevel", "Conformance level of the invoice") +
        "</rdf:Seq></pdfaSchema:property></rdf:li></rdf:Bag></pdfaExtension:schemas></rdf:Description>\n";
    size_t end = xmp.rfind("</rdf:RDF>");
    if (end != std::string::npos) xmp.insert(end, block);
}

// A document whose fonts all map to Unicode may claim the level U.
bool allFontsUnicode(QPDF& q)
{
    for (auto& page : QPDFPageDocumentHelper(q).getAllPages()) {
        auto fonts = page.getAttribute("/Resources", false).getKey("/Font");
        if (!fonts.isDictionary()) continue;
        for (auto& key : fonts.getKeys()) {
            auto font = fonts.getKey(key);
            if (font.isDictionary() && !font.hasKey("/ToUnicode") &&
                !font.getKey("/Encoding").isNameAndEquals("/WinAnsiEncoding"))
                return false;
        }
    }
    return true;
}

// ---- Signing (signature and encryption removal) -------------------------------------------------

struct SignOutputOptions : Object {
    int removeSignatures = REMOVE_NONE;
    bool removeEncryption = false;
};

struct Signer : Object {};

void removeSignatures(QPDF& q, bool signedOnly)
{
    QPDFAcroFormDocumentHelper af(q);
    if (!af.hasAcroForm()) return;
    std::set<QPDFObjGen> fields, widgets;
    for (auto& field : af.getFormFields()) {
        if (field.getFieldType() != "/Sig" || (signedOnly && !field.getValue().isDictionary())) continue;
        fields.insert(field.getObjectHandle().getObjGen());
        for (auto& w : af.getAnnotationsForField(field)) widgets.insert(w.getObjectHandle().getObjGen());
    }
    if (fields.empty()) return;
    af.removeFormFields(fields);
    for (auto& page : QPDFPageDocumentHelper(q).getAllPages()) {
        auto annots = page.getObjectHandle().getKey("/Annots");
        if (!annots.isArray()) continue;
        auto kept = QPDFObjectHandle::newArray();
        for (auto& a : annots.aitems())
            if (!widgets.count(a.getObjGen()) && !fields.count(a.getObjGen())) kept.appendItem(a);
        page.getObjectHandle().replaceKey("/Annots", kept);
    }
    auto root = q.getRoot();
    root.removeKey("/Perms");  // DocMDP / UR3 of the removed signatures
    auto acroForm = root.getKey("/AcroForm");
    auto remaining = acroForm.getKey("/Fields");
    if (!remaining.isArray() || remaining.getArrayNItems() == 0) acroForm.removeKey("/SigFlags");
}

// ---- Images to PDF ------------------------------------------------------------------------------

struct ImageDocument : Object {
    std::string bytes;
    int width = 0, height = 0, components = 0;
    bool jpeg = false;
};

struct ImageDocumentList : Object {
    std::vector<std::shared_ptr<ImageDocument>> images;
};

struct Margin { double left, bottom, right, top; };

struct ShrinkToPage : Object {
    Margin margin{0, 0, 0, 0};
};

struct Image2PdfArchive : Object {
    int conformance = 0x1701;  // PDF/A-2b
    std::shared_ptr<Margin> margin = std::make_shared<Margin>(Margin{0, 0, 0, 0});
};

struct ProfileImageOptions : Object {
    std::shared_ptr<Margin> margin;
};

struct Image2PdfConverter : Object {};

// One A4 page per image; the image keeps its size at 96 dpi, shrunk to fit within the margins.
void addImagePage(QPDF& q, const ImageDocument& img, const Margin& m)
{
    QPDFObjectHandle stream;
    if (img.jpeg) {
        stream = QPDFObjectHandle::newStream(&q, img.bytes);
        stream.replaceDict(QPDFObjectHandle::parse("<< /Type /XObject /Subtype /Image /BitsPerComponent 8 /Filter /DCTDecode >>"));
    } else {
        int w, h, n;
        unsigned char* pixels = stbi_load_from_memory(reinterpret_cast<const unsigned char*>(img.bytes.data()),
                                                      int(img.bytes.size()), &w, &h, &n, 0);
        if (!pixels) throw std::runtime_error("The image cannot be decoded.");
        int colours = n >= 3 ? 3 : 1;
        std::string raw;
        raw.reserve(size_t(w) * h * colours);
        for (int i = 0; i < w * h; ++i)
            for (int k = 0; k < colours; ++k) raw += char(pixels[i * n + k]);
        stbi_image_free(pixels);
        stream = QPDFObjectHandle::newStream(&q, raw);
        stream.replaceDict(QPDFObjectHandle::parse("<< /Type /XObject /Subtype /Image /BitsPerComponent 8 >>"));
    }
    auto dict = stream.getDict();
    dict.replaceKey("/Width", QPDFObjectHandle::newInteger(img.width));
    dict.replaceKey("/Height", QPDFObjectHandle::newInteger(img.height));
    dict.replaceKey("/ColorSpace", QPDFObjectHandle::newName(img.components >= 3 ? "/DeviceRGB" : "/DeviceGray"));

    const double pageW = 595.276, pageH = 841.89;
    double boxW = pageW - m.left - m.right, boxH = pageH - m.bottom - m.top;
    double w = img.width * 72.0 / 96, h = img.height * 72.0 / 96;
    double scale = std::min(1.0, std::min(boxW / w, boxH / h));
    w *= scale;
    h *= scale;
    double x = m.left + (boxW - w) / 2, y = m.bottom + (boxH - h) / 2;
    std::ostringstream content;
    content << "q " << w << " 0 0 " << h << " " << x << " " << y << " cm /Im0 Do Q";
    auto page = QPDFObjectHandle::parse("<< /Type /Page /MediaBox [0 0 595.276 841.89] >>");
    auto xobjects = QPDFObjectHandle::newDictionary();
    xobjects.replaceKey("/Im0", stream);
    auto resources = QPDFObjectHandle::newDictionary();
    resources.replaceKey("/XObject", xobjects);
    page.replaceKey("/Resources", resources);
    page.replaceKey("/Contents", QPDFObjectHandle::newStream(&q, content.str()));
    QPDFPageDocumentHelper(q).addPage(QPDFPageObjectHelper(q.makeIndirectObject(page)), false);
}

void* imagesToPdf(Image2PdfConverter*, const std::vector<std::shared_ptr<ImageDocument>>& images,
                  const StreamDescriptor* outStream, Image2PdfArchive* profile)
{
    QPDF q;
    q.emptyPDF();
    for (auto& img : images) addImagePage(q, *img, *profile->margin);
    std::string pdf = writePdf(q), pdfa, log;
    PdfALevel level;
    decodeConformance(profile->conformance, level);
    if (!ghostscriptPdfA(pdf, level.part, pdfa, log)) {
        setError(E_GENERIC, "The PDF/A conversion failed: " + log);
        return nullptr;
    }
    StreamDescriptor out = *outStream;
    if (!writeAll(out, pdfa)) return nullptr;
    return newDocument(pdfa, "");
}

}  // namespace

// ---- Errors, release, licence, opening and closing a document (stub_common.h) --------------------

STUB_COMMON_ENTRY_POINTS(TalvoDor, TalvoDorPdf)

// ---- Document -----------------------------------------------------------------------------------

STUB_API int TalvoDorPdf_Document_GetType(void* handle) { return 0; }

STUB_API int TalvoDorPdf_Document_GetPageCount(void* handle)
{
    return guarded<int>(-1, [&] {
        auto* d = as<Document>(handle);
        return d ? int(d->pdf->qpdf->getAllPages().size()) : -1;
    });
}

STUB_API BOOL TalvoDorPdf_Document_IsSigned(void* handle)
{
    return guarded<BOOL>(0, [&] {
        auto* d = as<Document>(handle);
        return d && isSigned(*d->pdf->qpdf);
    });
}

// Permission flags of TalvoDor.Pdf.Permission; false without error for an unencrypted document.
STUB_API BOOL TalvoDorPdf_Document_GetPermissions(void* handle, int* permissions)
{
    return guarded<BOOL>(0, [&] {
        auto* d = as<Document>(handle);
        if (!d || !d->pdf->qpdf->isEncrypted()) return 0;
        QPDF& q = *d->pdf->qpdf;
        *permissions = (q.allowPrintLowRes() ? 0x4 : 0) | (q.allowModifyOther() ? 0x8 : 0) |
                       (q.allowExtractAll() ? 0x10 : 0) | (q.allowModifyAnnotation() ? 0x20 : 0) |
                       (q.allowModifyForm() ? 0x100 : 0) | (q.allowAccessibility() ? 0x200 : 0) |
                       (q.allowModifyAssembly() ? 0x400 : 0) | (q.allowPrintHighRes() ? 0x800 : 0);
        return 1;
    });
}

// ---- Document assembly --------------------------------------------------------------------------

STUB_API void* TalvoDorDocumentAssembly_DocumentAssembler_New(const StreamDescriptor* outStream, void* outOptions,
                                                              const int* conformance)
{
    return guarded<void*>(nullptr, [&] {
        auto* a = new Assembler;
        a->out = *outStream;
        a->target.emptyPDF();
        return static_cast<void*>(a);
    });
}

// Appends the pages firstPage..lastPage (1-based, all when null) of a document.
STUB_API BOOL TalvoDorDocumentAssembly_DocumentAssembler_Append(void* handle, void* inDoc, const int* firstPage,
                                                                const int* lastPage, void* documentCopyOptions,
                                                                void* pageCopyOptions)
{
    return guarded<BOOL>(0, [&] {
        auto* a = as<Assembler>(handle);
        auto* d = as<Document>(inDoc);
        if (!a || !d) return 0;
        if (a->assembled) { setError(E_ILLEGAL_STATE, "The document is already assembled."); return 0; }
        QPDF& src = *d->pdf->qpdf;
        QPDFPageDocumentHelper(src).pushInheritedAttributesToPage();
        auto pages = src.getAllPages();
        int first = firstPage ? *firstPage : 1, last = lastPage ? *lastPage : int(pages.size());
        if (first < 1 || last > int(pages.size()) || first > last) {
            setError(E_ILLEGAL_ARGUMENT, "The page range " + std::to_string(first) + "-" + std::to_string(last) +
                                             " is outside the document (" + std::to_string(pages.size()) + " pages).");
            return 0;
        }
        a->sources.push_back(d->pdf);
        for (int i = first; i <= last; ++i) {
            auto page = a->target.copyForeignObject(pages[size_t(i - 1)]);
            // A page taken twice becomes a second page object sharing the same content.
            if (!a->added.insert(page.getObjGen()).second) page = a->target.makeIndirectObject(page.shallowCopy());
            a->target.addPage(page, false);
        }
        return 1;
    });
}

// Writes the assembled document to the output stream and returns it opened.
STUB_API void* TalvoDorDocumentAssembly_DocumentAssembler_Assemble(void* handle)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* a = as<Assembler>(handle);
        if (!a) return nullptr;
        if (a->assembled) { setError(E_ILLEGAL_STATE, "The document is already assembled."); return nullptr; }
        std::string pdf = writePdf(a->target);
        a->assembled = true;
        if (!writeAll(a->out, pdf)) return nullptr;
        return newDocument(pdf, "");
    });
}

STUB_API BOOL TalvoDorDocumentAssembly_DocumentAssembler_Close(void* handle)
{
    clearError();
    delete static_cast<Object*>(handle);
    return 1;
}

// ---- PDF/A validation ---------------------------------------------------------------------------

STUB_API void* TalvoDorPdfAValidation_AnalysisOptions_New()
{
    clearError();
    return new AnalysisOptions;
}

STUB_API BOOL TalvoDorPdfAValidation_AnalysisOptions_SetConformance(void* handle, int conformance)
{
    clearError();
    auto* o = as<AnalysisOptions>(handle);
    PdfALevel level;
    if (!o) return 0;
    if (!decodeConformance(conformance, level)) { setError(E_ILLEGAL_ARGUMENT, "The conformance is not a PDF/A conformance."); return 0; }
    o->conformance = conformance;
    return 1;
}

STUB_API void* TalvoDorPdfAValidation_Validator_New()
{
    clearError();
    return new Validator;
}

STUB_API void* TalvoDorPdfAValidation_Validator_Analyze(void* handle, void* document, void* options)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* d = as<Document>(document);
        if (!as<Validator>(handle) || !d) return nullptr;
        auto* r = new AnalysisResult;
        r->pdf = d->pdf;
        if (auto* o = options ? as<AnalysisOptions>(options) : nullptr) r->conformance = o->conformance;
        clearError();
        PdfALevel level;
        decodeConformance(r->conformance, level);
        analyse(*d->pdf->qpdf, level, r->errors);
        r->conforming = r->errors.empty();
        return r;
    });
}

STUB_API BOOL TalvoDorPdfAValidation_AnalysisResult_IsConforming(void* handle)
{
    clearError();
    auto* r = as<AnalysisResult>(handle);
    return r && r->conforming;
}

// ---- PDF/A conversion ---------------------------------------------------------------------------

STUB_API void* TalvoDorPdfAConversion_Converter_New()
{
    clearError();
    return new Converter;
}

STUB_API BOOL TalvoDorPdfAConversion_Converter_AddConversionEventHandlerW(void* handle, void* ctx,
                                                                          ConversionEventCallback callback)
{
    clearError();
    auto* c = as<Converter>(handle);
    if (!c) return 0;
    c->handlers.emplace_back(ctx, callback);
    return 1;
}

STUB_API BOOL TalvoDorPdfAConversion_Converter_AddInvoiceXml(void* handle, int invoiceType,
                                                             const StreamDescriptor* invoice, const int* afRelationship)
{
    return guarded<BOOL>(0, [&] {
        auto* c = as<Converter>(handle);
        if (!c) return 0;
        if (!readAll(invoice, c->invoice)) return 0;
        if (c->invoice.find('<') == std::string::npos) { setError(E_ILLEGAL_ARGUMENT, "The invoice is not XML."); return 0; }
        c->hasInvoice = true;
        c->invoiceType = invoiceType;
        c->afRelationship = afRelationship ? *afRelationship : 0;
        return 1;
    });
}

// Converts the analysed document to the conformance of the analysis (ghostscript), embeds the
// invoice, writes the result to outStream and returns it opened.
STUB_API void* TalvoDorPdfAConversion_Converter_Convert(void* handle, void* analysis, void* document,
                                                        const StreamDescriptor* outStream, void* options, void* outOptions)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* c = as<Converter>(handle);
        auto* r = as<AnalysisResult>(analysis);
        auto* d = as<Document>(document);
        if (!c || !r || !d) return nullptr;
        if (r->pdf != d->pdf) { setError(E_ILLEGAL_ARGUMENT, "The analysis is not the one of this document."); return nullptr; }
        PdfALevel level;
        decodeConformance(r->conformance, level);
        if (level.part < 3 && c->hasInvoice) { setError(E_ILLEGAL_STATE, "An invoice can only be embedded in PDF/A-3."); return nullptr; }
        if (isSigned(*d->pdf->qpdf))
            c->raise(SEV_WARNING, CAT_VISUAL_DIFFERENCES, CODE_GENERIC, "The signatures are removed by the conversion.", "");

        std::string converted, log;
        if (!ghostscriptPdfA(writePdf(*d->pdf->qpdf), level.part, converted, log)) {
            setError(E_GENERIC, "The PDF/A conversion failed: " + log);
            return nullptr;
        }
        auto out = openPdf(converted, "");
        QPDF& q = *out->qpdf;
        std::string xmp = metadataOf(q);
        char claimed = 'B';
        if (level.level == 'U' && allFontsUnicode(q)) claimed = 'U';
        if (claimed != level.level)
            c->raise(SEV_WARNING, CAT_CONVERTED_FONT, CODE_GENERIC,
                     std::string("The document is converted to the level b, not ") + char(tolower(level.level)) + ".", "");
        size_t p = xmp.find("pdfaid:conformance='B'");
        if (p != std::string::npos) xmp[p + 20] = claimed;
        if (c->hasInvoice) {
            embedInvoice(q, *c, xmp);
            c->raise(SEV_INFORMATION, CAT_CONVERTED_EMBEDDED_FILE, CODE_COPIED_EMBEDDED_FILE, "The invoice is embedded.", "");
        }
        q.getRoot().getKey("/Metadata").replaceStreamData(xmp, QPDFObjectHandle::newNull(), QPDFObjectHandle::newNull());
        c->raise(SEV_INFORMATION, CAT_VISUAL_DIFFERENCES, CODE_GENERIC,
                 "Converted to PDF/A-" + std::to_string(level.part) + char(tolower(claimed)) + ".", "");
        std::string pdf = writePdf(q);
        StreamDescriptor o = *outStream;
        if (!writeAll(o, pdf)) return nullptr;
        return newDocument(pdf, "");
    });
}

// ---- Signer: processing without signing (removal of signatures, of encryption) ------------------

STUB_API void* TalvoDorSign_OutputOptions_New()
{
    clearError();
    return new SignOutputOptions;
}

STUB_API BOOL TalvoDorSign_OutputOptions_SetRemoveSignatures(void* handle, int removeSignatures)
{
    clearError();
    auto* o = as<SignOutputOptions>(handle);
    if (!o) return 0;
    if (removeSignatures < REMOVE_NONE || removeSignatures > REMOVE_ALL) { setError(E_ILLEGAL_ARGUMENT, "Invalid signature removal."); return 0; }
    o->removeSignatures = removeSignatures;
    return 1;
}

// Only the removal of the encryption (null) is supported by this stand-in.
STUB_API BOOL TalvoDorPdf_OutputOptions_SetEncryption(void* handle, void* encryption)
{
    clearError();
    auto* o = as<SignOutputOptions>(handle);
    if (!o) return 0;
    if (encryption) { setError(E_NOT_SUPPORTED, "Encrypting the output is not supported."); return 0; }
    o->removeEncryption = true;
    return 1;
}

STUB_API void* TalvoDorSign_Signer_New()
{
    clearError();
    return new Signer;
}

STUB_API void* TalvoDorSign_Signer_Process(void* handle, void* document, const StreamDescriptor* outStream,
                                           void* outputOptions, void* provider)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* d = as<Document>(document);
        if (!as<Signer>(handle) || !d) return nullptr;
        SignOutputOptions defaults;
        auto* o = outputOptions ? as<SignOutputOptions>(outputOptions) : &defaults;
        if (!o) return nullptr;
        auto copy = openPdf(d->pdf->bytes, d->pdf->password);
        if (o->removeSignatures != REMOVE_NONE) removeSignatures(*copy->qpdf, o->removeSignatures == REMOVE_SIGNED);
        bool keepEncryption = !o->removeEncryption && copy->qpdf->isEncrypted();
        std::string pdf = writePdf(*copy->qpdf, keepEncryption);
        StreamDescriptor out = *outStream;
        if (!writeAll(out, pdf)) return nullptr;
        return newDocument(pdf, keepEncryption ? d->pdf->password : "");
    });
}

// ---- Images to PDF ------------------------------------------------------------------------------

STUB_API void* TalvoDorImage_Document_Open(const StreamDescriptor* stream)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* img = new ImageDocument;
        if (!readAll(stream, img->bytes)) { delete img; return nullptr; }
        if (!stbi_info_from_memory(reinterpret_cast<const unsigned char*>(img->bytes.data()), int(img->bytes.size()),
                                   &img->width, &img->height, &img->components)) {
            delete img;
            setError(E_CORRUPT, "The image format is not supported.");
            return nullptr;
        }
        img->jpeg = img->bytes.size() > 2 && uint8_t(img->bytes[0]) == 0xFF && uint8_t(img->bytes[1]) == 0xD8 &&
                    img->components != 4;
        return img;
    });
}

STUB_API void* TalvoDorImage_DocumentList_New()
{
    clearError();
    return new ImageDocumentList;
}

// The list keeps its own copy of the image, whatever happens to the added handle.
STUB_API BOOL TalvoDorImage_DocumentList_Add(void* handle, void* document)
{
    clearError();
    auto* l = as<ImageDocumentList>(handle);
    auto* img = as<ImageDocument>(document);
    if (!l || !img) return 0;
    l->images.push_back(std::make_shared<ImageDocument>(*img));
    return 1;
}

STUB_API void* TalvoDorImage2PdfProfiles_Archive_New()
{
    clearError();
    return new Image2PdfArchive;
}

STUB_API BOOL TalvoDorImage2PdfProfiles_Archive_SetConformance(void* handle, int conformance)
{
    clearError();
    auto* p = as<Image2PdfArchive>(handle);
    PdfALevel level;
    if (!p) return 0;
    if (!decodeConformance(conformance, level)) { setError(E_ILLEGAL_ARGUMENT, "The conformance is not a PDF/A conformance."); return 0; }
    p->conformance = conformance;
    return 1;
}

STUB_API void* TalvoDorImage2PdfProfiles_Profile_GetImageOptions(void* handle)
{
    clearError();
    auto* p = as<Image2PdfArchive>(handle);
    if (!p) return nullptr;
    auto* o = new ProfileImageOptions;
    o->margin = p->margin;
    return o;
}

STUB_API void* TalvoDorImage2Pdf_ShrinkToPage_New()
{
    clearError();
    return new ShrinkToPage;
}

STUB_API BOOL TalvoDorImage2Pdf_ShrinkToPage_SetPageMargin(void* handle, const Margin* margin)
{
    clearError();
    auto* s = as<ShrinkToPage>(handle);
    if (!s) return 0;
    s->margin = *margin;
    return 1;
}

STUB_API BOOL TalvoDorImage2Pdf_ImageOptions_SetMapping(void* handle, void* mapping)
{
    clearError();
    auto* o = as<ProfileImageOptions>(handle);
    auto* s = as<ShrinkToPage>(mapping);
    if (!o || !s) return 0;
    *o->margin = s->margin;
    return 1;
}

STUB_API void* TalvoDorImage2Pdf_Converter_New()
{
    clearError();
    return new Image2PdfConverter;
}

STUB_API void* TalvoDorImage2Pdf_Converter_Convert(void* handle, void* image, const StreamDescriptor* outStream, void* profile)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* c = as<Image2PdfConverter>(handle);
        auto* img = as<ImageDocument>(image);
        auto* p = as<Image2PdfArchive>(profile);
        if (!c || !img || !p) return nullptr;
        return imagesToPdf(c, {std::make_shared<ImageDocument>(*img)}, outStream, p);
    });
}

STUB_API void* TalvoDorImage2Pdf_Converter_ConvertMultiple(void* handle, void* images, const StreamDescriptor* outStream,
                                                           void* profile)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* c = as<Image2PdfConverter>(handle);
        auto* l = as<ImageDocumentList>(images);
        auto* p = as<Image2PdfArchive>(profile);
        if (!c || !l || !p) return nullptr;
        if (l->images.empty()) { setError(E_ILLEGAL_ARGUMENT, "No image to convert."); return nullptr; }
        return imagesToPdf(c, l->images, outStream, p);
    });
}
