/*
 * Builds third-party (tiers) errors. Construire takes a code's fixed French message from
 * ObtenirDescription and, when a non-blank detail is given, appends it after a space. It then
 * wraps the code and text in a serializable object. No message holds a placeholder, so nothing is
 * formatted and any detail text is used verbatim, braces included.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurTiers
    {
        [DataMember]
        public BRIDATOEnumErreursTiers Erreur { get; set; }

        [DataMember]
        public String Description { get; set; }

        public ErreurTiers()
        {

        }

        public ErreurTiers(BRIDATOEnumErreursTiers erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }

        public static ErreurTiers Construire(BRIDATOEnumErreursTiers code, string detail = null)
        {
            string description = ObtenirDescription(code);
            // Null, empty or whitespace-only detail is ignored so the message ends at its period;
            // e.g. formatSirenInvalide with "123" gives "Le SIREN est invalide. 123".
            if (!string.IsNullOrWhiteSpace(detail))
            {
                // Adding a char to a string concatenates text, giving exactly one space before the
                // detail; the detail itself is not trimmed.
                description += ' ' + detail;
            }

            return new ErreurTiers(code, description);
        }

        /// <summary>
        /// Every listed message is a complete sentence ending in a period, so an appended detail
        /// reads as a trailing note; unknown codes get "Erreur tiers.".
        /// </summary>
        private static string ObtenirDescription(BRIDATOEnumErreursTiers code)
        {
            switch (code)
            {
                case BRIDATOEnumErreursTiers.payloadInvalide:
                    return "Le payload tiers est null ou invalide.";

                case BRIDATOEnumErreursTiers.champObligatoire:
                    return "Un ou plusieurs champs obligatoires sont manquants.";

                case BRIDATOEnumErreursTiers.longueurInvalide:
                    return "Une ou plusieurs valeurs dépassent la longueur maximale autorisée.";

                case BRIDATOEnumErreursTiers.caracteresNonAutorises:
                    return "Un ou plusieurs champs contiennent des caractères non autorisés.";

                case BRIDATOEnumErreursTiers.formatEmailInvalide:
                    return "Format email invalide.";

                case BRIDATOEnumErreursTiers.formatSirenInvalide:
                    return "Le SIREN est invalide.";

                case BRIDATOEnumErreursTiers.formatNicInvalide:
                    return "Le NIC est invalide.";

                case BRIDATOEnumErreursTiers.formatIntracomInvalide:
                    return "Format du numéro de TVA Intracommunautaire invalide.";

                case BRIDATOEnumErreursTiers.intracomObligatoireTiersEtranger:
                    return "Le numéro de TVA Intracommunautaire est obligatoire pour la création d’un tiers étranger.";

                case BRIDATOEnumErreursTiers.comptePrefixeInvalide:
                    return "Le compte doit commencer par 'C' (client) ou 'F' (fournisseur).";

                case BRIDATOEnumErreursTiers.doublon:
                    return "Un tiers existe déjà avec les mêmes informations d'unicité.";

                case BRIDATOEnumErreursTiers.compteDejaLieAuTiers:
                    return "Un tiers est déjà lié à ce compte dans le dossier.";

                case BRIDATOEnumErreursTiers.insertTiersImpossible:
                    return "Impossible de créer le tiers en base dossier.";

                case BRIDATOEnumErreursTiers.insertCompteTiersImpossible:
                    return "Impossible de créer la liaison COMPTE_TIERS en base dossier.";

                case BRIDATOEnumErreursTiers.synchroPublieeImpossible:
                    return "Impossible de synchroniser le tiers dans la base publiée.";

                case BRIDATOEnumErreursTiers.rollbackImpossible:
                    return "Rollback impossible : le dossier peut être partiellement modifié.";

                default:
                    return "Erreur tiers.";
            }
        }
    }
}
