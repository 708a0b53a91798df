/*
 * Extracts the number from a document reference such as "GED;42" (gives 42) or "PANIERE;7", once
 * the text is checked to start with the given prefix. The number is the text after the first
 * semicolon. An empty number ("GED;") or a non-numeric one returns false, and resultat then stays
 * -1.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Logic
{
    public static class GestionnaireReferenceDocument
    {
        public const string PREFIXE_GED = "GED;";
        public const string PREFIXE_PANIERE = "PANIERE;";

        public static bool TryExtraireReference(string referenceDocument, string prefixe, out long resultat)
        {
            resultat = -1;
            if (String.IsNullOrEmpty(referenceDocument) || !referenceDocument.StartsWith(prefixe, StringComparison.Ordinal))
            {
                return false;
            }

            int indexSeparateur = referenceDocument.IndexOf(';');
            if (indexSeparateur < 0 || indexSeparateur == referenceDocument.Length - 1)
            {
                return false;
            }

            if (long.TryParse(referenceDocument.Substring(indexSeparateur + 1), out long resultatParse))
            {
                resultat = resultatParse;
                return true;
            }

            return false;
        }
    }
}
