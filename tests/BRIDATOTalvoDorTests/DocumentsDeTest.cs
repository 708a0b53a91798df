using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace BRIDATOTalvoDorTests
{
    /// <summary>
    /// Fabrique les PDF des tests (PDFsharp) dans un répertoire temporaire propre à la classe.
    /// </summary>
    internal class DocumentsDeTest : IDisposable
    {
        public DirectoryInfo Repertoire { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pribevia_" + Guid.NewGuid().ToString("N")));

        public FileInfo Fichier(string nom) => new FileInfo(Path.Combine(Repertoire.FullName, nom));

        /// <summary>Document de <paramref name="pages" /> pages (un cadre par page), une image 4x2 en page 1 si demandé.</summary>
        public FileInfo Cree(string nom, int pages, bool image = false, string facturX = null)
        {
            using (var doc = new PdfDocument())
            {
                doc.Options.CompressContentStreams = false;
                for (int i = 0; i < pages; i++)
                {
                    using (var gfx = XGraphics.FromPdfPage(doc.AddPage()))
                    {
                        gfx.DrawRectangle(XPens.Black, XBrushes.LightGray, 50, 50 + 20 * i, 200, 100);
                        if (image && i == 0)
                            using (var img = XImage.FromStream(new MemoryStream(Bmp(4, 2))))
                                gfx.DrawImage(img, 300, 300, 100, 50);
                    }
                }
                if (facturX != null)
                    doc.AddEmbeddedFile("factur-x.xml", new MemoryStream(System.Text.Encoding.UTF8.GetBytes(facturX)));
                doc.Save(Fichier(nom).FullName);
            }
            return Fichier(nom);
        }

        /// <summary>Copie dont la table des références est perdue (startxref faux).</summary>
        public FileInfo Endommage(FileInfo source, string nom)
        {
            byte[] octets = File.ReadAllBytes(source.FullName);
            string texte = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(octets);
            int i = texte.LastIndexOf("startxref", StringComparison.Ordinal);
            File.WriteAllText(Fichier(nom).FullName, texte.Substring(0, i) + "startxref\n999\n%%EOF\n", System.Text.Encoding.GetEncoding("ISO-8859-1"));
            return Fichier(nom);
        }

        /// <summary>
        /// Ajoute un champ de signature rempli (/FT /Sig, /V), avec une référence DocMDP de niveau
        /// <paramref name="docMdp" /> si elle est non nulle (certification).
        /// </summary>
        public FileInfo Signe(FileInfo source, string nom, int docMdp = 0)
        {
            using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(source.FullName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
            {
                var sig = new PdfDictionary(doc);
                sig.Elements.SetName("/Type", "/Sig");
                sig.Elements.SetName("/Filter", "/Adobe.PPKLite");
                sig.Elements.SetName("/SubFilter", "/adbe.pkcs7.detached");
                sig.Elements["/Contents"] = new PdfString(new string('\0', 64), PdfStringEncoding.RawEncoding);
                sig.Elements["/ByteRange"] = new PdfArray(doc, new PdfInteger(0), new PdfInteger(0), new PdfInteger(0), new PdfInteger(0));
                doc.Internals.AddObject(sig);
                if (docMdp > 0)
                {
                    var param = new PdfDictionary(doc);
                    param.Elements.SetName("/Type", "/TransformParams");
                    param.Elements.SetInteger("/P", docMdp);
                    var reference = new PdfDictionary(doc);
                    reference.Elements.SetName("/TransformMethod", "/DocMDP");
                    reference.Elements["/TransformParams"] = param;
                    sig.Elements["/Reference"] = new PdfArray(doc, reference);
                    var perms = new PdfDictionary(doc);
                    perms.Elements["/DocMDP"] = sig.Reference;
                    doc.Internals.Catalog.Elements["/Perms"] = perms;
                }
                var champ = new PdfDictionary(doc);
                champ.Elements.SetName("/FT", "/Sig");
                champ.Elements.SetString("/T", "Signature1");
                champ.Elements["/V"] = sig.Reference;
                champ.Elements.SetName("/Type", "/Annot");
                champ.Elements.SetName("/Subtype", "/Widget");
                champ.Elements["/Rect"] = new PdfArray(doc, new PdfInteger(0), new PdfInteger(0), new PdfInteger(0), new PdfInteger(0));
                champ.Elements["/P"] = doc.Pages[0].Reference;
                doc.Internals.AddObject(champ);
                doc.Pages[0].Elements["/Annots"] = new PdfArray(doc, champ.Reference);
                var acroForm = new PdfDictionary(doc);
                acroForm.Elements["/Fields"] = new PdfArray(doc, champ.Reference);
                acroForm.Elements.SetInteger("/SigFlags", 3);
                doc.Internals.Catalog.Elements["/AcroForm"] = acroForm;
                doc.Save(Fichier(nom).FullName);
            }
            return Fichier(nom);
        }

        /// <summary>Copie chiffrée, ouverte seulement avec le mot de passe <paramref name="motDePasse" />.</summary>
        public FileInfo Protege(FileInfo source, string nom, string motDePasse)
        {
            using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(source.FullName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
            {
                doc.SecuritySettings.UserPassword = motDePasse;
                doc.SecuritySettings.OwnerPassword = motDePasse + "-proprietaire";
                doc.Save(Fichier(nom).FullName);
            }
            return Fichier(nom);
        }

        /// <summary>Pages d'un PDF, comptées par PDFsharp (indépendamment des API testées).</summary>
        public static int Pages(FileInfo fichier)
        {
            using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(fichier.FullName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                return doc.PageCount;
        }

        /// <summary>Métadonnées XMP du catalogue ("" s'il n'y en a pas).</summary>
        public static string Xmp(FileInfo fichier)
        {
            using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(fichier.FullName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                var flux = (doc.Internals.Catalog.Elements.GetReference("/Metadata")?.Value as PdfDictionary)?.Stream;
                return flux == null ? "" : System.Text.Encoding.UTF8.GetString(flux.UnfilteredValue);
            }
        }

        /// <summary>Bitmap 24 bits de largeur x hauteur pixels.</summary>
        private static byte[] Bmp(int largeur, int hauteur)
        {
            int ligne = (largeur * 3 + 3) / 4 * 4, taille = 54 + ligne * hauteur;
            var b = new byte[taille];
            b[0] = (byte)'B'; b[1] = (byte)'M';
            BitConverter.GetBytes(taille).CopyTo(b, 2);
            BitConverter.GetBytes(54).CopyTo(b, 10);
            BitConverter.GetBytes(40).CopyTo(b, 14);
            BitConverter.GetBytes(largeur).CopyTo(b, 18);
            BitConverter.GetBytes(hauteur).CopyTo(b, 22);
            BitConverter.GetBytes((short)1).CopyTo(b, 26);
            BitConverter.GetBytes((short)24).CopyTo(b, 28);
            for (int i = 54; i < taille; i++)
                b[i] = (byte)(i * 37);
            return b;
        }

        public void Dispose()
        {
            Repertoire.Delete(true);
        }
    }
}
