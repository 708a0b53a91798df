/*
 * Immutable tracking data for one envelope: the send date as the API's string, a link to its
 * DocuSign web page, and the signer list. A null signer list is replaced by an empty one, so
 * Signataires can always be enumerated.
 */
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.DocuSign.Modeles
{
    /// <summary>
    /// Informations de suivi d'une enveloppe DocuSign.
    /// </summary>
    public class StatutEnveloppeDocuSign
    {
        public string DateEnvoi { get; }
        public string UrlSuiviDocuSign { get; }

        public IReadOnlyList<InfoSignataireDocuSign> Signataires { get; }

        public StatutEnveloppeDocuSign(
            string dateEnvoi,
            string urlSuiviDocuSign,
            IReadOnlyList<InfoSignataireDocuSign> signataires)
        {
            DateEnvoi = dateEnvoi;
            UrlSuiviDocuSign = urlSuiviDocuSign;
            Signataires = signataires ?? new List<InfoSignataireDocuSign>();
        }
    }
}
