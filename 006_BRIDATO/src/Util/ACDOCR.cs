/*
 * Converts PDF files into page-by-page OCR data and keeps that data on disk. OCRise uploads a PDF
 * to a remote OCR service and turns the JSON reply, an OCRDocumentWCF that may carry a base64 copy
 * of a modified file, into an OCRDocument. SauvegardeDocument writes each page as a .txt file and
 * a tab-separated .mir file, plus one XML snapshot of the whole document. getDocument reads that
 * XML back first and falls back to parsing the .mir files through ChargeMir. OCRDocument reorders
 * pages and renumbers numeroPage from 1, and getText turns character boxes into plain text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Serialization;

namespace BRIDATO.Util
{
    public class ACDOCR
    {
        /// <summary>
        /// File name of the XML snapshot. genereXml, SauvegardeDocument and getDocument all use it,
        /// so they read and write the same file in a given folder.
        /// </summary>
        private const string nameFileXML = "ACDOCRDocument.xml";

        /// <summary>
        /// Wire shape of the OCR service's JSON reply: the page data plus an optional base64 copy
        /// of the document file.
        /// </summary>
        public class OCRDocumentWCF
        {
            public OCRPage[] pages;

            public string fileBase64;

            public OCRDocumentWCF() { }

            /// <summary>
            /// mydoc.file must be a usable path, because the FileInfo is built before the modified
            /// flag is checked. File bytes are packed only when the document is flagged modified
            /// and the file exists.
            /// </summary>
            public OCRDocumentWCF (OCRDocument mydoc)
            {
                FileInfo fileodDoc = new FileInfo(mydoc.file);
                pages = mydoc.pages;
                if (mydoc.documentModifié && fileodDoc.Exists)
                {
                    byte[] bytes = File.ReadAllBytes(mydoc.file);
                    fileBase64 = Convert.ToBase64String(bytes);
                }
            }
            /// <summary>
            /// Rebuilds an OCRDocument from the reply. The base64 payload is decoded into Out only
            /// when one was sent and Out is given; otherwise file stays an empty string.
            /// </summary>
            public OCRDocument getOCRDocument(FileInfo Out)
            {
                OCRDocument doc = new OCRDocument();
                doc.pages = pages;
                // A reply without base64 content counts as unmodified, so the flag is derived from
                // the payload, not sent separately.
                doc.documentModifié = !string.IsNullOrEmpty(fileBase64);
                doc.file = "";
                if(doc.documentModifié && Out != null)
                { 
                    byte[] bytes = Convert.FromBase64String(fileBase64);
                    // FileMode.Create overwrites any existing file at Out.
                    FileStream stream = Out.Open(FileMode.Create, FileAccess.Write);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                    doc.file = Out.FullName;
                }


                return doc;

            }

        }

        public class OCRDocument
        {
            public OCRPage[] pages;

            public string file;

            public bool documentModifié;

            public OCRDocument() { }

            public OCRDocument(OCRPage[] pages, string file, bool documentModifié)
            {
                this.pages = pages;
                this.file = file;
                this.documentModifié = documentModifié;
            }

            /// <summary>
            /// Removes the page whose numeroPage equals page, then renumbers the remaining pages
            /// from 1. A number that is not present removes nothing but still renumbers.
            /// </summary>
            public void deletePage(int page)
            {
                // ToDictionary throws ArgumentException when two pages share a numeroPage.
                var dictpages = pages.ToDictionary(T => T.numeroPage, T => T);
                dictpages.Remove(page);
                int inumpage = 1;
                // The Select lambda renumbers the OCRPage objects themselves, and ToArray runs it.
                // Example: pages 1, 2, 3 minus page 2 leave two pages numbered 1 and 2.
                pages = dictpages.Select(T => { T.Value.numeroPage = inumpage++; return T.Value; }).ToArray();
            }

            /// <summary>
            /// Appends the page without touching its numeroPage, so callers set the number
            /// themselves.
            /// </summary>
            public void ajoutePage(OCRPage newPage)
            {
                if (pages == null)
                {
                    pages = new OCRPage[] { newPage };
                }
                else
                {
                    pages = new List<OCRPage>(pages) { newPage }.ToArray();
                }
            }

            /// <summary>
            /// Exchanges the pages stored under numbers page1 and page2. Overwriting values under
            /// existing keys keeps the keys, so the two pages trade places before everything is
            /// renumbered from 1.
            /// </summary>
            public void deplacePage(int page1, int page2)
            {
                var dictpages = pages.ToDictionary(T => T.numeroPage, T => T);
                // Either number missing throws KeyNotFoundException.
                OCRPage tempo = dictpages[page1];
                dictpages[page1] = dictpages[page2];
                dictpages[page2] = tempo;
                int inumpage = 1;
                pages = dictpages.Select(T => { T.Value.numeroPage = inumpage++; return T.Value; }).ToArray();
            }

            /// <summary>
            /// Returns null when the file is missing or any read or deserialization error occurs.
            /// getDocument relies on that null to fall back to .mir files.
            /// </summary>
            public static OCRDocument loadFromXML(FileInfo filesXml)
            {
                try
                {
                    if (filesXml.Exists)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(OCRDocument));
                        using (StreamReader reader = new StreamReader(filesXml.FullName))
                        {
                            return serializer.Deserialize(reader) as OCRDocument;
                        }
                    }
                }
                catch { }
                return null;
            }

            public void genereXml(DirectoryInfo dir)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(OCRDocument));
                // The path is the directory's string form joined with a backslash and the fixed
                // snapshot name, which overwrites any earlier snapshot.
                using (StreamWriter writer = new StreamWriter(dir + "\\" + BRIDATO.Util.ACDOCR.nameFileXML))
                {
                    serializer.Serialize(writer, this);
                }
            }
        }

        /// <summary>
        /// Per-page classification data carried by OCRPage. The parameterless constructor lets
        /// XmlSerializer build it.
        /// </summary>
        public class Classfication
        {
            public string siren;
            public int page;
            public int confidenceSiren;

            public Classfication() { }

            public Classfication(string siren, int page, int confidenceSiren)
            {
                this.siren = siren;
                this.page = page;
                this.confidenceSiren = confidenceSiren;
            }
        }

        public class OCRPage
        {
            public Classfication informationsFacture;

            public int height;
            public int width;

            public int numeroPage;

            private string _text;

            public OCRCaractere[] caracteres;

            /// <summary>
            /// Lazily rebuilt from caracteres whenever the stored text is null or empty, so an
            /// empty text always triggers a recomputation.
            /// </summary>
            public string text
            {
                get
                {
                    if (string.IsNullOrEmpty(_text))
                    {
                        _text = ACDOCR.getText(this.caracteres);
                    }
                    return _text;
                }
                set
                {
                    _text = value;
                }
            }

            public OCRPage() { }

            public OCRPage(Classfication informationsFacture, int height, int width, int numeroPage, ACDOCR.OCRCaractere[] caracteres)
            {
                this.informationsFacture = informationsFacture;
                this.height = height;
                this.width = width;
                this.numeroPage = numeroPage;
                this.caracteres = caracteres;
                // Text is computed eagerly here, so caracteres must not be null.
                this.text = ACDOCR.getText(caracteres);
            }

            /// <summary>
            /// Writes the page in the .mir layout that ChargeMir parses. The first line is a "Width
            /// : n" / "Height : n" header; each following line holds one character as index,
            /// character, left, top, right, bottom, tab-separated, with numbers padded to 6.
            /// </summary>
            public void writeMirFile(FileInfo file)
            {
                // The file is opened in append mode, which is why SauvegardeDocument deletes it
                // first.
                using (var stream = new StreamWriter(file.FullName, true, Encoding.Default))
                {
                    stream.Write("Width : " + width.ToString().PadLeft(6) + "\t" + "Height : " + height.ToString().PadLeft(6) + "\n");
                    for (int i = 0; i < caracteres.Length; i++)
                    {
                        int left = caracteres[i].left;
                        int top = caracteres[i].top;
                        int right = caracteres[i].right;
                        int bottom = caracteres[i].bottom;
                        string strValeur = "";
                        string strligne = "";
                        // A box whose four coordinates sum to zero is written as "?", which
                        // getText later turns into a line break.
                        if (left + top + right + bottom == 0)
                        {
                            strligne = i.ToString().PadLeft(6) + "\t" + "?" + "\t";
                        }
                        else
                        {
                            // The first column is the array index i, not nbocr, so ChargeMir reads
                            // the position back into nbocr.
                            strligne = i.ToString().PadLeft(6) + "\t" + caracteres[i].text.ToString() + "\t";
                        }
                        strValeur = left.ToString().PadLeft(6);
                        strligne = strligne + strValeur + "\t";
                        strValeur = top.ToString().PadLeft(6);
                        strligne = strligne + strValeur + "\t";
                        strValeur = right.ToString().PadLeft(6);
                        strligne = strligne + strValeur + "\t";
                        strValeur = bottom.ToString().PadLeft(6);
                        strligne = strligne + strValeur + "\n";

                        stream.Write(strligne);
                    }
                }
            }

            public void writeTextFile(FileInfo file)
            {
                File.WriteAllText(file.FullName, text, Encoding.Default);
            }

            /// <summary>
            /// Size estimate that grows linearly with the character count, e.g. 100 characters give
            /// 2300.
            /// </summary>
            public long calculeTailleMemoirePage()
            {
                return 23 * caracteres.Count();
            }
        }

        private class MyOCRWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest w = base.GetWebRequest(uri);
                // WebRequest.Timeout is in milliseconds, so uploads wait up to two minutes.
                w.Timeout = 120 * 1000;
                return w;
            }
        }

        public class OCRCaractere
        {
            public int nbocr;
            public int left;
            public int right;
            public int top;
            public int bottom;
            public char text;
            public Boolean isSuspicious;

            public override string ToString()
            {
                return "Valeur : " + text.ToString() + " / Position :" + nbocr.ToString();
            }

            public OCRCaractere() { }

            public OCRCaractere(int nbocr, int left, int right, int top, int bottom, char text, bool isSuspicious)
            {
                this.nbocr = nbocr;
                this.left = left;
                this.right = right;
                this.top = top;
                this.bottom = bottom;
                this.text = text;
                this.isSuspicious = isSuspicious;
            }
        }

        /// <summary>
        /// Uploads the PDF with its file name in the URL path. Every failure after the checks is
        /// rethrown as BRIDATOException carrying the original message.
        /// </summary>
        public static OCRDocument OCRise(string URL, FileInfo file, FileInfo fileModifie = null)
        {
            if (string.IsNullOrEmpty(URL)) { throw new BRIDATOException("Une url doit être renseignée"); }
            if (!file.Exists) { throw new BRIDATOException("Le fichier " + file.Name + " est inexistant"); }
            if (!ACDOCR.isOcerisable(file)) { throw new BRIDATOException("Le fichier " + file.Name + " ne peut être ocerisé."); }
            try
            {
                MyOCRWebClient mywebclient = new MyOCRWebClient();
                // The upload target is the given host followed by the Ocerise path and the file
                // name; the reply body is JSON.
                byte[] b = mywebclient.UploadFile("http://" + URL + "/ACDOCR/Ocerise/" + file.Name, file.FullName);
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(OCRDocumentWCF));
                var output = serializer.ReadObject(new MemoryStream(b)) as OCRDocumentWCF;
                // With fileModifie null, any returned file content is not written to disk.
                return output.getOCRDocument(fileModifie);
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Erreur lors de l'envoi du fichier " + file.Name + " : " + ex.Message);
            }
        }
        
        /// <summary>
        /// Uploads the file to the Update path with sirenFacture as the last URL segment. The
        /// response is ignored, and any failure becomes a BRIDATOException without the inner
        /// message.
        /// </summary>
        public static void UpdateBDC(string URL, string sirenFacture, FileInfo file)
        {
            if(string.IsNullOrEmpty(URL)) { throw new BRIDATOException("Une URL doit etre reseingée"); }
            if (!file.Exists) { throw new BRIDATOException("Fichier " + file.Name + " inexistant"); }
            MyOCRWebClient mywebclient = new MyOCRWebClient();
            try
            {
                mywebclient.UploadFile("http://" + URL + "/ACDOCR/Update/" + sirenFacture, file.FullName);
            }
            catch (Exception)
            {
                throw new BRIDATOException("Erreur lors de l'upload pour la mise à jour de la BDC");
            }
        }

        public static bool isOcerisable(FileInfo file)
        {
            // Only the .pdf extension qualifies, compared in lower case, so "SCAN.PDF" passes.
            return (new[] { ".pdf" }).Contains(file.Extension.ToLower());
        }

        /// <summary>
        /// Prefers the XML snapshot in pathRepMir. Without one, it builds the document from every
        /// .mir file there and throws when there are none.
        /// </summary>
        public static OCRDocument getDocument(FileInfo filePDF, DirectoryInfo pathRepMir)
        {
            if (!pathRepMir.Exists) { throw new BRIDATOException("Le repertoire " + pathRepMir + " est inexistant."); }
            OCRDocument document = null;
            document = OCRDocument.loadFromXML(new FileInfo(Path.Combine(pathRepMir.FullName, nameFileXML)));
            if (document != null)
            {
                // The snapshot stores its own file path, which is replaced with the PDF passed in.
                document.file = filePDF.FullName;
                return document;
            }
            document = new OCRDocument();
            FileInfo[] tabFichierMir = pathRepMir.GetFiles("*.mir");
            if (tabFichierMir == null || tabFichierMir.Length == 0) { throw new BRIDATOException("Le repertoire " + pathRepMir.FullName + " ne contient ni le fichier xml valide ni de fichiers mir."); }
            document.file = filePDF.FullName;
            List<OCRPage> lstPageChargee = new List<OCRPage>();
            foreach (FileInfo fileMir in tabFichierMir)
            {
                lstPageChargee.Add(ChargeMir(fileMir));
            }
            // Pages are sorted by the number ChargeMir took from each file name, not by directory
            // order.
            document.pages = (from T in lstPageChargee orderby T.numeroPage select T).ToArray();
            return document;
        }

        public static OCRDocument pathMirToOCRDocument(string pathFileMir)
        {
            FileInfo fileMir = new FileInfo(pathFileMir);
            if (!fileMir.Exists) { throw new BRIDATOException("Le fichier " + fileMir + " est inexistant."); }
            OCRDocument document = new OCRDocument();
            OCRPage page = ChargeMir(fileMir);
            document.ajoutePage(page);
            return document;
        }

        /// <summary>
        /// Appends autreDocument's pages to docOriginal itself (no copy), numbering them after the
        /// existing ones. Example: 3 pages plus 2 gives new pages 4 and 5. docOriginal.pages must
        /// not be null.
        /// </summary>
        public static OCRDocument ConcateneDocument(OCRDocument docOriginal, OCRDocument autreDocument)
        {
            OCRDocument final = docOriginal;
            int currentnumpage = docOriginal.pages.Count() + 1;
            foreach (OCRPage page in autreDocument.pages)
            {
                page.numeroPage = currentnumpage;
                final.ajoutePage(page);
                currentnumpage++;
            }
            return final;
        }

        public static string getText(OCRCaractere[] caracts)
        {
            StringBuilder sbdText = new StringBuilder(caracts.Length);
            foreach (OCRCaractere c in caracts)
            {
                // A '?' or a box whose coordinates sum to zero marks a line end and becomes CRLF;
                // every other character is kept as is.
                if (c.text == '?' || c.left + c.right + c.bottom + c.top == 0)
                {
                    sbdText.Append("\r\n");
                }
                else
                {
                    sbdText.Append(c.text);
                }
            }
            return sbdText.ToString();
        }

        public static void SauvegardeDocument(OCRDocument document, DirectoryInfo pathRepMir)
        {
            foreach (OCRPage page in document.pages)
            {
                // Page files are named after the document file plus a four-digit page number. For
                // example, "scan.pdf" page 7 gives "scan_0007.", to which "txt" or "mir" is added.
                // ChargeMir reads that suffix back as the page number.
                string strNomFichierPage = Path.GetFileNameWithoutExtension(document.file) + "_" + page.numeroPage.ToString("D4") + ".";
                string pathFilePage = Path.Combine(pathRepMir.FullName, strNomFichierPage);
                FileInfo filePageText = new FileInfo(pathFilePage + "txt");
                // writeMirFile appends, so an old file must be removed first or the pages would
                // pile up.
                if (filePageText.Exists) { filePageText.Delete(); }
                page.writeTextFile(filePageText);

                FileInfo filePageMir = new FileInfo(pathFilePage + "mir");
                if (filePageMir.Exists) { filePageMir.Delete(); }
                page.writeMirFile(filePageMir);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(OCRDocument));
            using (StreamWriter writer = new StreamWriter(pathRepMir + "\\" + nameFileXML))
            {
                serializer.Serialize(writer, document);
            }
        }

        public static OCRPage ChargeMir(FileInfo mir)
        {
            OCRPage page = new OCRPage();
            try
            {
                // The page number is the text after the last '_' in the file name, e.g.
                // "scan_0007" gives 7. Any failure leaves it at 0.
                string[] tabstrnomfichier = Path.GetFileNameWithoutExtension(mir.FullName).Split('_');
                page.numeroPage = Convert.ToInt32(tabstrnomfichier[tabstrnomfichier.Length - 1]);
            }
            catch { }

            List<OCRCaractere> lstcaract = new List<OCRCaractere>();
            string[] tabstrlignes = File.ReadAllText(mir.FullName, Encoding.Default).Split('\n');
            bool isheader = true;
            foreach (string strligne in tabstrlignes)
            {
                string[] tabstrclmn = strligne.Split('\t');
                if (isheader)
                {
                    // The first line must be the header. Splitting "Width :   1240" on ':' leaves
                    // the number with spaces, which Convert.ToInt32 accepts. The header itself has
                    // two columns and so adds no character.
                    page.width = Convert.ToInt32(tabstrclmn[0].Split(':')[1]);
                    page.height = Convert.ToInt32(tabstrclmn[1].Split(':')[1]);
                    isheader = false;
                }
                // Six columns form a normal character line. Lines with other counts, such as the
                // empty string after the final newline, are skipped.
                if (tabstrclmn.Length == 6)
                {
                    OCRCaractere oCaractere = new OCRCaractere();
                    oCaractere.nbocr = int.Parse(tabstrclmn[0]);
                    // The euro sign is matched as a whole string so it keeps its own character
                    // instead of going through the first-byte cast below.
                    if (tabstrclmn[1] == "€")
                    {
                        oCaractere.text = '€';
                    }
                    else
                    {
                        oCaractere.text = (char)Encoding.Default.GetBytes(tabstrclmn[1])[0];
                    }
                    oCaractere.left = int.Parse(tabstrclmn[2]);
                    oCaractere.top = int.Parse(tabstrclmn[3]);
                    oCaractere.right = int.Parse(tabstrclmn[4]);
                    oCaractere.bottom = int.Parse(tabstrclmn[5]);
                    lstcaract.Add(oCaractere);
                }
                else if (tabstrclmn.Length == 7)
                {
              
                    // Seven columns appear when the written character was a tab, which splits the
                    // line once more. Such a character is read back as a space, and the
                    // coordinates shift one column right.
                    OCRCaractere oCaractere = new OCRCaractere();
                    oCaractere.nbocr = int.Parse(tabstrclmn[0]);
                    oCaractere.text = ' ';
                    oCaractere.left = int.Parse(tabstrclmn[3]);
                    oCaractere.top = int.Parse(tabstrclmn[4]);
                    oCaractere.right = int.Parse(tabstrclmn[5]);
                    oCaractere.bottom = int.Parse(tabstrclmn[6]);
                    lstcaract.Add(oCaractere);
                }
            }
            page.caracteres = lstcaract.ToArray();
            return page;
        }
    }
}
