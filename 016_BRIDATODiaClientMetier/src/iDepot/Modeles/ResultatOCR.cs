/*
 * Holds an OCR result: a list of documents, each with a name and a list of integer pages.
 */
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.iDepot.Modeles
{
    public class DocumentOCR
    {
        public List<int> Pages { get; set; }
        public string Nom { get; set; }
    }

    public class ResultatOCR
    {
        public List<DocumentOCR> Documents { get; set; }
    }
}
