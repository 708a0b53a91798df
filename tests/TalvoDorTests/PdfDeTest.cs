using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TalvoDorTests
{
    /// <summary>
    /// Petits PDF faits par les tests : objet 1 le catalogue, 2 l'arbre des pages, 3 la police,
    /// puis pour chaque page son objet et son contenu (4 et 5 pour la première, 6 et 7 ...), puis
    /// les objets en plus, numérotés à la suite.
    /// </summary>
    internal static class PdfDeTest
    {
        public static byte[] Pdf(string[] textes, string catalogue = "", string page1 = "", params string[] objetsEnPlus)
        {
            var objets = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R " + catalogue + " >>",
                "<< /Type /Pages /Count " + textes.Length + " /Kids [" + string.Join(" ", textes.Select((t, i) => (4 + 2 * i) + " 0 R")) + "] >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            for (int i = 0; i < textes.Length; i++)
            {
                objets.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R " + (i == 0 ? page1 : "") + " >>");
                objets.Add(Flux("BT /F1 24 Tf 72 720 Td (" + textes[i] + ") Tj ET"));
            }
            objets.AddRange(objetsEnPlus);

            var pdf = new StringBuilder("%PDF-1.7\n");
            var positions = new List<int>();
            for (int i = 0; i < objets.Count; i++)
            {
                positions.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objets[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objets.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int position in positions)
                pdf.Append(position.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objets.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
        }

        public static string Flux(string donnees, string entrees = "")
        {
            return "<< /Length " + donnees.Length + " " + entrees + " >>\nstream\n" + donnees + "\nendstream";
        }

        /// <summary>
        /// Un document d'une page avec un champ de signature signé (objet 6, valeur en 7).
        /// </summary>
        public static byte[] PdfSigne()
        {
            return Pdf(new[] { "Contrat" }, "/AcroForm << /Fields [6 0 R] /SigFlags 3 >>", "/Annots [6 0 R]",
                "<< /FT /Sig /T (Signature1) /Type /Annot /Subtype /Widget /Rect [0 0 0 0] /F 132 /P 4 0 R /V 7 0 R >>",
                "<< /Type /Sig /Filter /Adobe.PPKLite /SubFilter /adbe.pkcs7.detached /ByteRange [0 0 0 0] /Contents <00> /M (D:20240101000000Z) >>");
        }
    }
}
