// Stand-in for the native library "TalvoDor_Toolbox" (vendor PDF toolbox, no source here),
// P/Invoked by the .NET binding 027_TalvoDorToolboxPdf. Only the functions the suite reaches
// (PribeVia, 020) are here: licence initialisation (refuses every key: no licence exists),
// documents, their embedded files (Factur-X), and the content extraction behind text extraction
// and the list of images (text and image elements only; paths and shadings are not reported).
// The PDF work is done by qpdf (libqpdf, Debian libqpdf-dev).
#include "../TalvoDorSdk/stub_common.h"

#include <qpdf/QPDFAnnotationObjectHelper.hh>
#include <qpdf/QPDFEmbeddedFileDocumentHelper.hh>
#include <qpdf/QPDFFileSpecObjectHelper.hh>
#include <qpdf/QPDFMatrix.hh>
#include <qpdf/QPDFPageDocumentHelper.hh>
#include <qpdf/QPDFPageObjectHelper.hh>

#include <map>
#include <set>

using namespace stub;

namespace {

struct FileReference {
    std::string name;
    QPDFObjectHandle fileSpec;
};

struct FileReferenceList : Object {
    std::shared_ptr<PdfData> pdf;
    std::vector<FileReference> files;
};

struct FileReferenceHandle : Object {
    std::shared_ptr<PdfData> pdf;
    FileReference file;
};

struct PageList : Object {
    std::shared_ptr<PdfData> pdf;
};

struct Page : Object {
    std::shared_ptr<PdfData> pdf;
    QPDFObjectHandle page;
};

struct Content : Object {
    std::shared_ptr<PdfData> pdf;
    QPDFObjectHandle page;
};

// ---- Content extraction -------------------------------------------------------------------------

struct Matrix { double a = 1, b = 0, c = 0, d = 1, e = 0, f = 0; };

// m1 applied first, then m2 (PDF row-vector convention).
Matrix multiply(const Matrix& m1, const Matrix& m2)
{
    return {m1.a * m2.a + m1.b * m2.c, m1.a * m2.b + m1.b * m2.d, m1.c * m2.a + m1.d * m2.c,
            m1.c * m2.b + m1.d * m2.d, m1.e * m2.a + m1.f * m2.c + m2.e, m1.e * m2.b + m1.f * m2.d + m2.f};
}

struct Fragment {
    std::u16string text;
    double fontSize = 0, charSpacing = 0, wordSpacing = 0, horizontalScaling = 1, rise = 0;
    Matrix transform;
    double width = 0;
};

struct Element {
    int type = 0;  // 1 text, 4 image, 5 image mask (ContentElement.CreateDynamicObject)
    std::vector<std::shared_ptr<Fragment>> fragments;
    int width = 0, height = 0, bitsPerComponent = 0;
};

// A font's code-to-text map and widths, enough for text extraction.
struct Font {
    bool twoBytes = false;
    std::map<unsigned, std::u16string> unicode;
    std::map<unsigned, double> widths;
    double defaultWidth = 500;

    std::u16string text(unsigned code) const
    {
        auto it = unicode.find(code);
        if (it != unicode.end()) return it->second;
        if (twoBytes) return std::u16string(1, char16_t(code));
        return std::u16string(1, winAnsi(code));
    }
    double width(unsigned code) const
    {
        auto it = widths.find(code);
        return it != widths.end() ? it->second : defaultWidth;
    }
    static char16_t winAnsi(unsigned c)
    {
        static const char16_t high[32] = {0x20AC, 0, 0x201A, 0x0192, 0x201E, 0x2026, 0x2020, 0x2021, 0x02C6, 0x2030, 0x0160,
                                          0x2039, 0x0152, 0, 0x017D, 0, 0, 0x2018, 0x2019, 0x201C, 0x201D, 0x2022,
                                          0x2013, 0x2014, 0x02DC, 0x2122, 0x0161, 0x203A, 0x0153, 0, 0x017E, 0x0178};
        return c >= 0x80 && c < 0xA0 && high[c - 0x80] ? high[c - 0x80] : char16_t(c);
    }
};

unsigned hexValue(const std::string& s)
{
    return unsigned(std::stoul(s.empty() ? "0" : s, nullptr, 16));
}

std::u16string hexText(const std::string& s)
{
    std::u16string r;
    for (size_t i = 0; i + 4 <= s.size(); i += 4) r += char16_t(hexValue(s.substr(i, 4)));
    return r;
}

// bfchar and bfrange entries of a ToUnicode CMap.
void parseToUnicode(const std::string& cmap, Font& font)
{
    std::vector<std::string> tokens;
    for (size_t i = 0; i < cmap.size(); ++i) {
        if (cmap[i] == '<') {
            size_t j = cmap.find('>', i);
            if (j == std::string::npos) break;
            tokens.push_back("<" + cmap.substr(i + 1, j - i - 1));
            i = j;
        } else if (isalpha(uint8_t(cmap[i]))) {
            size_t j = i;
            while (j < cmap.size() && isalnum(uint8_t(cmap[j]))) ++j;
            tokens.push_back(cmap.substr(i, j - i));
            i = j - 1;
        } else if (cmap[i] == '[' || cmap[i] == ']') {
            tokens.push_back(std::string(1, cmap[i]));
        }
    }
    std::string mode;
    for (size_t i = 0; i < tokens.size(); ++i) {
        const std::string& t = tokens[i];
        if (t == "beginbfchar" || t == "beginbfrange" || t == "begincodespacerange") { mode = t; continue; }
        if (t.rfind("end", 0) == 0) { mode.clear(); continue; }
        if (mode == "begincodespacerange" && t[0] == '<') { font.twoBytes = t.size() - 1 >= 4; ++i; continue; }
        if (mode == "beginbfchar" && t[0] == '<' && i + 1 < tokens.size()) {
            font.unicode[hexValue(t.substr(1))] = hexText(tokens[i + 1].substr(1));
            ++i;
        } else if (mode == "beginbfrange" && t[0] == '<' && i + 2 < tokens.size()) {
            unsigned lo = hexValue(t.substr(1)), hi = hexValue(tokens[i + 1].substr(1));
            if (tokens[i + 2] == "[") {
                size_t k = i + 3;
                for (unsigned c = lo; c <= hi && k < tokens.size() && tokens[k] != "]"; ++c, ++k)
                    font.unicode[c] = hexText(tokens[k].substr(1));
                while (k < tokens.size() && tokens[k] != "]") ++k;
                i = k;
            } else {
                std::u16string base = hexText(tokens[i + 2].substr(1));
                for (unsigned c = lo; c <= hi && !base.empty(); ++c) {
                    font.unicode[c] = base;
                    base.back() = char16_t(base.back() + 1);
                }
                i += 2;
            }
        }
    }
}

std::shared_ptr<Font> loadFont(QPDFObjectHandle dict)
{
    auto font = std::make_shared<Font>();
    if (!dict.isDictionary()) return font;
    bool type0 = dict.getKey("/Subtype").isNameAndEquals("/Type0");
    font->twoBytes = type0;
    auto toUnicode = dict.getKey("/ToUnicode");
    if (toUnicode.isStream()) {
        auto data = toUnicode.getStreamData(qpdf_dl_all);
        parseToUnicode(std::string(reinterpret_cast<const char*>(data->getBuffer()), data->getSize()), *font);
        font->twoBytes = type0;
    }
    if (type0) {
        auto desc = dict.getKey("/DescendantFonts");
        auto cid = desc.isArray() ? desc.getArrayItem(0) : QPDFObjectHandle::newNull();
        font->defaultWidth = cid.getKey("/DW").isNumber() ? cid.getKey("/DW").getNumericValue() : 1000;
        auto w = cid.getKey("/W");
        for (int i = 0; w.isArray() && i + 1 < w.getArrayNItems();) {
            unsigned first = unsigned(w.getArrayItem(i).getIntValue());
            auto next = w.getArrayItem(i + 1);
            if (next.isArray()) {
                for (int k = 0; k < next.getArrayNItems(); ++k) font->widths[first + unsigned(k)] = next.getArrayItem(k).getNumericValue();
                i += 2;
            } else if (i + 2 < w.getArrayNItems()) {
                unsigned last = unsigned(next.getIntValue());
                for (unsigned c = first; c <= last; ++c) font->widths[c] = w.getArrayItem(i + 2).getNumericValue();
                i += 3;
            } else break;
        }
    } else {
        auto widths = dict.getKey("/Widths");
        int first = dict.getKey("/FirstChar").isInteger() ? int(dict.getKey("/FirstChar").getIntValue()) : 0;
        for (int k = 0; widths.isArray() && k < widths.getArrayNItems(); ++k)
            font->widths[unsigned(first + k)] = widths.getArrayItem(k).getNumericValue();
        // Differences of a simple font: single-letter and uniXXXX glyph names.
        auto diff = dict.getKey("/Encoding").getKey("/Differences");
        unsigned code = 0;
        for (int k = 0; diff.isArray() && k < diff.getArrayNItems(); ++k) {
            auto item = diff.getArrayItem(k);
            if (item.isInteger()) { code = unsigned(item.getIntValue()); continue; }
            if (!item.isName()) continue;
            std::string name = item.getName().substr(1);
            if (!font->unicode.count(code)) {
                if (name.size() == 1) font->unicode[code] = std::u16string(1, char16_t(name[0]));
                else if (name.rfind("uni", 0) == 0 && name.size() == 7) font->unicode[code] = hexText(name.substr(3));
                else if (name == "space") font->unicode[code] = u" ";
            }
            ++code;
        }
    }
    return font;
}

// Walks a content stream, following form XObjects, and collects its text and image elements.
class Extractor : public QPDFObjectHandle::ParserCallbacks {
  public:
    Extractor(std::vector<std::shared_ptr<Element>>& elements, QPDFObjectHandle resources, Matrix ctm) :
        elements(elements), resources(resources)
    {
        g.ctm = ctm;
    }

    void handleObject(QPDFObjectHandle obj) override
    {
        if (!obj.isOperator()) {
            if (inInlineImage && !obj.isInlineImage()) inlineDict.push_back(obj);
            operands.push_back(obj);
            return;
        }
        operate(obj.getOperatorValue());
        operands.clear();
    }

    void handleEOF() override {}

  private:
    struct TextState {
        double charSpacing = 0, wordSpacing = 0, scaling = 1, leading = 0, rise = 0, size = 0;
        std::shared_ptr<Font> font = std::make_shared<Font>();
    };
    struct GState {
        Matrix ctm;
        TextState text;
    };

    std::vector<std::shared_ptr<Element>>& elements;
    QPDFObjectHandle resources;
    std::vector<QPDFObjectHandle> operands, inlineDict;
    GState g;
    std::vector<GState> stack;
    Matrix tm, tlm;
    std::shared_ptr<Element> text;
    bool inInlineImage = false;
    int depth = 0;

    double num(size_t i) { return i < operands.size() && operands[i].isNumber() ? operands[i].getNumericValue() : 0; }

    void operate(const std::string& op)
    {
        auto& t = g.text;
        if (op == "q") stack.push_back(g);
        else if (op == "Q") { if (!stack.empty()) { g = stack.back(); stack.pop_back(); } }
        else if (op == "cm" && operands.size() == 6) g.ctm = multiply({num(0), num(1), num(2), num(3), num(4), num(5)}, g.ctm);
        else if (op == "BT") { tm = tlm = Matrix(); text.reset(); }
        else if (op == "ET") text.reset();
        else if (op == "Tc") t.charSpacing = num(0);
        else if (op == "Tw") t.wordSpacing = num(0);
        else if (op == "Tz") t.scaling = num(0) / 100;
        else if (op == "TL") t.leading = num(0);
        else if (op == "Ts") t.rise = num(0);
        else if (op == "Tf" && operands.size() == 2) {
            t.size = num(1);
            t.font = loadFont(resources.getKey("/Font").getKey(operands[0].isName() ? operands[0].getName() : ""));
        } else if (op == "Td" || op == "TD") {
            if (op == "TD") t.leading = -num(1);
            tlm = multiply({1, 0, 0, 1, num(0), num(1)}, tlm);
            tm = tlm;
        } else if (op == "Tm" && operands.size() == 6) tm = tlm = {num(0), num(1), num(2), num(3), num(4), num(5)};
        else if (op == "T*") nextLine();
        else if (op == "Tj" && !operands.empty()) show({operands[0]});
        else if (op == "'" && !operands.empty()) { nextLine(); show({operands[0]}); }
        else if (op == "\"" && operands.size() == 3) {
            t.wordSpacing = num(0);
            t.charSpacing = num(1);
            nextLine();
            show({operands[2]});
        } else if (op == "TJ" && !operands.empty() && operands[0].isArray()) show(operands[0].getArrayAsVector());
        else if (op == "Do" && !operands.empty() && operands[0].isName()) doXObject(operands[0].getName());
        else if (op == "BI") { inInlineImage = true; inlineDict.clear(); }
        else if (op == "EI") {
            inInlineImage = false;
            auto e = std::make_shared<Element>();
            for (size_t i = 0; i + 1 < inlineDict.size(); i += 2) {
                std::string key = inlineDict[i].isName() ? inlineDict[i].getName() : "";
                auto v = inlineDict[i + 1];
                if ((key == "/W" || key == "/Width") && v.isInteger()) e->width = int(v.getIntValue());
                if ((key == "/H" || key == "/Height") && v.isInteger()) e->height = int(v.getIntValue());
                if ((key == "/BPC" || key == "/BitsPerComponent") && v.isInteger()) e->bitsPerComponent = int(v.getIntValue());
                if ((key == "/IM" || key == "/ImageMask") && v.isBool() && v.getBoolValue()) e->type = 5;
            }
            if (!e->type) e->type = 4;
            if (e->type == 5) e->bitsPerComponent = 1;
            elements.push_back(e);
        }
    }

    void nextLine()
    {
        tlm = multiply({1, 0, 0, 1, 0, -g.text.leading}, tlm);
        tm = tlm;
    }

    // One fragment per text showing operator; the text matrix advances by the glyph widths.
    void show(const std::vector<QPDFObjectHandle>& items)
    {
        auto& t = g.text;
        if (!text) {
            text = std::make_shared<Element>();
            text->type = 1;
            elements.push_back(text);
        }
        auto f = std::make_shared<Fragment>();
        f->fontSize = t.size;
        f->charSpacing = t.charSpacing;
        f->wordSpacing = t.wordSpacing;
        f->horizontalScaling = t.scaling;
        f->rise = t.rise;
        f->transform = multiply(multiply({1, 0, 0, 1, 0, t.rise}, tm), g.ctm);
        double advance = 0;
        for (auto item : items) {
            if (item.isNumber()) { advance -= item.getNumericValue() / 1000 * t.size * t.scaling; continue; }
            if (!item.isString()) continue;
            std::string bytes = item.getStringValue();
            size_t step = t.font->twoBytes ? 2 : 1;
            for (size_t i = 0; i + step <= bytes.size(); i += step) {
                unsigned code = step == 2 ? (uint8_t(bytes[i]) << 8 | uint8_t(bytes[i + 1])) : uint8_t(bytes[i]);
                f->text += t.font->text(code);
                double w = t.font->width(code) / 1000 * t.size + t.charSpacing;
                if (step == 1 && code == 32) w += t.wordSpacing;
                advance += w * t.scaling;
            }
        }
        f->width = advance;
        tm = multiply({1, 0, 0, 1, advance, 0}, tm);
        if (!f->text.empty()) text->fragments.push_back(f);
    }

    void doXObject(const std::string& name)
    {
        auto x = resources.getKey("/XObject").getKey(name);
        if (!x.isStream()) return;
        auto dict = x.getDict();
        if (dict.getKey("/Subtype").isNameAndEquals("/Image")) {
            auto e = std::make_shared<Element>();
            bool mask = dict.getKey("/ImageMask").isBool() && dict.getKey("/ImageMask").getBoolValue();
            e->type = mask ? 5 : 4;
            e->width = dict.getKey("/Width").isInteger() ? int(dict.getKey("/Width").getIntValue()) : 0;
            e->height = dict.getKey("/Height").isInteger() ? int(dict.getKey("/Height").getIntValue()) : 0;
            e->bitsPerComponent = mask ? 1 : dict.getKey("/BitsPerComponent").isInteger() ? int(dict.getKey("/BitsPerComponent").getIntValue()) : 8;
            elements.push_back(e);
        } else if (dict.getKey("/Subtype").isNameAndEquals("/Form") && depth < 16) {
            // Form XObjects are ungrouped: their elements are reported with the page's.
            Matrix m;
            auto mx = dict.getKey("/Matrix");
            if (mx.isArray() && mx.getArrayNItems() == 6)
                m = {mx.getArrayItem(0).getNumericValue(), mx.getArrayItem(1).getNumericValue(), mx.getArrayItem(2).getNumericValue(),
                     mx.getArrayItem(3).getNumericValue(), mx.getArrayItem(4).getNumericValue(), mx.getArrayItem(5).getNumericValue()};
            auto res = dict.getKey("/Resources");
            Extractor inner(elements, res.isDictionary() ? res : resources, multiply(m, g.ctm));
            inner.depth = depth + 1;
            QPDFObjectHandle::parseContentStream(x, &inner);
        }
    }
};

struct ContentExtractor : Object {
    std::shared_ptr<PdfData> pdf;
    QPDFObjectHandle page;
    int ungrouping = 1;  // UngroupingSelection.SafelyUngroupable
};

struct Iterator : Object {
    std::vector<std::shared_ptr<Element>> elements;
    long index = -1;
};

struct ElementHandle : Object {
    std::shared_ptr<Element> element;
};

struct TextHandle : Object {
    std::shared_ptr<Element> element;
};

struct FragmentHandle : Object {
    std::shared_ptr<Fragment> fragment;
};

struct ImageHandle : Object {
    std::shared_ptr<Element> element;
};

struct GeometryRectangle { double left, bottom, right, top; };
struct GeometryTransform { double a, b, c, d, e, f; };
struct IntegerSize { int width, height; };

}  // namespace

// ---- Errors, release, licence, opening and closing a document (stub_common.h) --------------------

STUB_COMMON_ENTRY_POINTS(Ptx, PtxPdf)

// ---- Document and embedded files ----------------------------------------------------------------

// The files of the EmbeddedFiles name tree, of the document's associated files (/AF) and of the
// file attachment annotations, each once.
STUB_API void* PtxPdf_Document_GetAllEmbeddedFiles(void* handle)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* d = as<Document>(handle);
        if (!d) return nullptr;
        QPDF& q = *d->pdf->qpdf;
        auto* list = new FileReferenceList;
        list->pdf = d->pdf;
        std::set<QPDFObjGen> seen;
        auto add = [&](QPDFObjectHandle fs) {
            if (!fs.isDictionary() || !fs.getKey("/EF").isDictionary()) return;
            if (fs.isIndirect() && !seen.insert(fs.getObjGen()).second) return;
            list->files.push_back({QPDFFileSpecObjectHelper(fs).getFilename(), fs});
        };
        for (auto& f : QPDFEmbeddedFileDocumentHelper(q).getEmbeddedFiles()) add(f.second->getObjectHandle());
        auto af = q.getRoot().getKey("/AF");
        for (int i = 0; af.isArray() && i < af.getArrayNItems(); ++i) add(af.getArrayItem(i));
        for (auto& page : QPDFPageDocumentHelper(q).getAllPages())
            for (auto& annot : page.getAnnotations("/FileAttachment")) add(annot.getObjectHandle().getKey("/FS"));
        return list;
    });
}

STUB_API int PtxPdf_FileReferenceList_GetCount(void* handle)
{
    clearError();
    auto* l = as<FileReferenceList>(handle);
    return l ? int(l->files.size()) : -1;
}

STUB_API void* PtxPdf_FileReferenceList_Get(void* handle, int index)
{
    clearError();
    auto* l = as<FileReferenceList>(handle);
    if (!l) return nullptr;
    if (index < 0 || index >= int(l->files.size())) { setError(E_ILLEGAL_ARGUMENT, "Index out of range."); return nullptr; }
    auto* f = new FileReferenceHandle;
    f->pdf = l->pdf;
    f->file = l->files[size_t(index)];
    return f;
}

STUB_API size_t PtxPdf_FileReference_GetNameW(void* handle, char16_t* buffer, size_t size)
{
    clearError();
    auto* f = as<FileReferenceHandle>(handle);
    return f ? copyString(toU16(f->file.name), buffer, size) : 0;
}

// The decoded data of the embedded file, as a stream the caller reads and disposes.
STUB_API BOOL PtxPdf_FileReference_GetData(void* handle, StreamDescriptor* stream)
{
    return guarded<BOOL>(0, [&] {
        auto* f = as<FileReferenceHandle>(handle);
        if (!f) return 0;
        auto ef = QPDFFileSpecObjectHelper(f->file.fileSpec).getEmbeddedFileStream();
        if (!ef.isStream()) { setError(E_NOT_FOUND, "The file has no data."); return 0; }
        auto data = ef.getStreamData(qpdf_dl_all);
        MemoryStream::fill(*stream, std::string(reinterpret_cast<const char*>(data->getBuffer()), data->getSize()));
        return 1;
    });
}

// ---- Pages and content --------------------------------------------------------------------------

STUB_API void* PtxPdf_Document_GetPages(void* handle)
{
    clearError();
    auto* d = as<Document>(handle);
    if (!d) return nullptr;
    auto* l = new PageList;
    l->pdf = d->pdf;
    return l;
}

STUB_API int PtxPdf_PageList_GetCount(void* handle)
{
    return guarded<int>(-1, [&] {
        auto* l = as<PageList>(handle);
        return l ? int(l->pdf->qpdf->getAllPages().size()) : -1;
    });
}

STUB_API void* PtxPdf_PageList_Get(void* handle, int index)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* l = as<PageList>(handle);
        if (!l) return nullptr;
        auto& pages = l->pdf->qpdf->getAllPages();
        if (index < 0 || index >= int(pages.size())) { setError(E_ILLEGAL_ARGUMENT, "Index out of range."); return nullptr; }
        auto* p = new Page;
        p->pdf = l->pdf;
        p->page = pages[size_t(index)];
        return p;
    });
}

STUB_API void* PtxPdf_Page_GetContent(void* handle)
{
    clearError();
    auto* p = as<Page>(handle);
    if (!p) return nullptr;
    auto* c = new Content;
    c->pdf = p->pdf;
    c->page = p->page;
    return c;
}

STUB_API void* PtxPdfContent_ContentExtractor_New(void* content)
{
    clearError();
    auto* c = as<Content>(content);
    if (!c) return nullptr;
    auto* e = new ContentExtractor;
    e->pdf = c->pdf;
    e->page = c->page;
    return e;
}

STUB_API int PtxPdfContent_ContentExtractor_GetUngrouping(void* handle)
{
    clearError();
    auto* e = as<ContentExtractor>(handle);
    return e ? e->ungrouping : 0;
}

STUB_API BOOL PtxPdfContent_ContentExtractor_SetUngrouping(void* handle, int ungrouping)
{
    clearError();
    auto* e = as<ContentExtractor>(handle);
    if (!e) return 0;
    e->ungrouping = ungrouping;
    return 1;
}

STUB_API void* PtxPdfContent_ContentExtractor_GetIterator(void* handle)
{
    return guarded<void*>(nullptr, [&]() -> void* {
        auto* e = as<ContentExtractor>(handle);
        if (!e) return nullptr;
        auto* it = new Iterator;
        QPDFPageObjectHelper page(e->page);
        auto resources = page.getAttribute("/Resources", false);
        Extractor extractor(it->elements, resources.isDictionary() ? resources : QPDFObjectHandle::newDictionary(), Matrix());
        page.parseContents(&extractor);
        return it;
    });
}

STUB_API BOOL PtxPdfContent_ContentExtractorIterator_MoveNext(void* handle)
{
    clearError();
    auto* it = as<Iterator>(handle);
    return it && ++it->index < long(it->elements.size());
}

STUB_API void* PtxPdfContent_ContentExtractorIterator_GetValue(void* handle)
{
    clearError();
    auto* it = as<Iterator>(handle);
    if (!it) return nullptr;
    if (it->index < 0 || it->index >= long(it->elements.size())) { setError(E_ILLEGAL_STATE, "No current element."); return nullptr; }
    auto* e = new ElementHandle;
    e->element = it->elements[size_t(it->index)];
    return e;
}

STUB_API int PtxPdfContent_ContentElement_GetType(void* handle)
{
    clearError();
    auto* e = as<ElementHandle>(handle);
    return e ? e->element->type : 0;
}

STUB_API void* PtxPdfContent_TextElement_GetText(void* handle)
{
    clearError();
    auto* e = as<ElementHandle>(handle);
    if (!e) return nullptr;
    auto* t = new TextHandle;
    t->element = e->element;
    return t;
}

STUB_API int PtxPdfContent_Text_GetCount(void* handle)
{
    clearError();
    auto* t = as<TextHandle>(handle);
    return t ? int(t->element->fragments.size()) : -1;
}

STUB_API void* PtxPdfContent_Text_Get(void* handle, int index)
{
    clearError();
    auto* t = as<TextHandle>(handle);
    if (!t) return nullptr;
    if (index < 0 || index >= int(t->element->fragments.size())) { setError(E_ILLEGAL_ARGUMENT, "Index out of range."); return nullptr; }
    auto* f = new FragmentHandle;
    f->fragment = t->element->fragments[size_t(index)];
    return f;
}

static Fragment* fragmentOf(void* handle)
{
    clearError();
    auto* f = as<FragmentHandle>(handle);
    return f ? f->fragment.get() : nullptr;
}

STUB_API size_t PtxPdfContent_TextFragment_GetTextW(void* handle, char16_t* buffer, size_t size)
{
    auto* f = fragmentOf(handle);
    return f ? copyString(f->text, buffer, size) : 0;
}

STUB_API double PtxPdfContent_TextFragment_GetFontSize(void* handle)
{
    auto* f = fragmentOf(handle);
    return f ? f->fontSize : 0;
}

STUB_API double PtxPdfContent_TextFragment_GetCharacterSpacing(void* handle)
{
    auto* f = fragmentOf(handle);
    return f ? f->charSpacing : -1;
}

STUB_API double PtxPdfContent_TextFragment_GetWordSpacing(void* handle)
{
    auto* f = fragmentOf(handle);
    return f ? f->wordSpacing : -1;
}

STUB_API double PtxPdfContent_TextFragment_GetHorizontalScaling(void* handle)
{
    auto* f = fragmentOf(handle);
    return f ? f->horizontalScaling : -1;
}

STUB_API double PtxPdfContent_TextFragment_GetRise(void* handle)
{
    auto* f = fragmentOf(handle);
    return f ? f->rise : -1;
}

// The fragment's box in its own coordinates: from the baseline start, the advance width wide,
// from a quarter of the font size below the baseline to three quarters above.
STUB_API BOOL PtxPdfContent_TextFragment_GetBoundingBox(void* handle, GeometryRectangle* box)
{
    auto* f = fragmentOf(handle);
    if (!f) return 0;
    *box = {0, -0.25 * f->fontSize, f->width, 0.75 * f->fontSize};
    return 1;
}

// Text space (with the rise) to page space at the start of the fragment.
STUB_API BOOL PtxPdfContent_TextFragment_GetTransform(void* handle, GeometryTransform* transform)
{
    auto* f = fragmentOf(handle);
    if (!f) return 0;
    const Matrix& m = f->transform;
    *transform = {m.a, m.b, m.c, m.d, m.e, m.f};
    return 1;
}

STUB_API void* PtxPdfContent_ImageElement_GetImage(void* handle)
{
    clearError();
    auto* e = as<ElementHandle>(handle);
    if (!e) return nullptr;
    auto* i = new ImageHandle;
    i->element = e->element;
    return i;
}

STUB_API BOOL PtxPdfContent_Image_GetSize(void* handle, IntegerSize* size)
{
    clearError();
    auto* i = as<ImageHandle>(handle);
    if (!i) return 0;
    *size = {i->element->width, i->element->height};
    return 1;
}

STUB_API int PtxPdfContent_Image_GetBitsPerComponent(void* handle)
{
    clearError();
    auto* i = as<ImageHandle>(handle);
    return i ? i->element->bitsPerComponent : 0;
}
