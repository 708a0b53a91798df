/*
 * Converts between the text stored in a LiGed column and a BridatoBanqueDocument. The text is the
 * prefix "PANIERE;" for IDepot documents or "GED;" for IGed documents, followed by the numeric id.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    public static class UtilsBridatoBanque
    {
        private const string IDEPOT = "PANIERE;";
        private const string IGED = "GED;";

        /// <summary>
        /// Null or empty text, an unknown prefix or an id that is not numeric all yield a document
        /// built with the parameterless constructor. "PANIERE;17" gives id 17 with IDepot, while
        /// "GED;x" gives the default document.
        /// </summary>
        public static BridatoBanqueDocument LiGedToBridatoBanqueDocument(string liGed)
        {
            if(string.IsNullOrEmpty(liGed))
            {
                return new BridatoBanqueDocument();
            }

            long result;

            if(liGed.StartsWith(UtilsBridatoBanque.IDEPOT))
            {
                if(long.TryParse(liGed.Substring(UtilsBridatoBanque.IDEPOT.Length),out result))
                {
                    return new BridatoBanqueDocument(result, Entites.BRIDATOBanque.OrigineDocument.IDepot);
                }
                else
                {
                    return new BridatoBanqueDocument();
                }
            }
            else if (liGed.StartsWith(UtilsBridatoBanque.IGED))
            {
                if (long.TryParse(liGed.Substring(UtilsBridatoBanque.IGED.Length), out result))
                {
                    return new BridatoBanqueDocument(result, Entites.BRIDATOBanque.OrigineDocument.IGed);
                }
                else
                {
                    return new BridatoBanqueDocument();
                }
            }

            return new BridatoBanqueDocument();
        }

        public static string BridatoBanqueDocumentToLiGed(BridatoBanqueDocument bridatoBanqueDoc)
        {
            // Reverse of the parser: id 17 with IGed gives "GED;17". Id -1, or any other origin,
            // gives an empty string, which the parser maps back to a default document.
            if (bridatoBanqueDoc.Id != -1 && bridatoBanqueDoc.Org == OrigineDocument.IDepot)
            {
                return IDEPOT + bridatoBanqueDoc.Id.ToString();
            }
            else if (bridatoBanqueDoc.Id != -1 && bridatoBanqueDoc.Org == OrigineDocument.IGed)
            {
                return IGED + bridatoBanqueDoc.Id.ToString();
            }

            return "";
        }

    }
}
