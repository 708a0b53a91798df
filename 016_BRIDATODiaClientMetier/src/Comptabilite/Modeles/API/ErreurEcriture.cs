/*
 * Builds the errors reported when an accounting entry (écriture) is rejected. Construire gets the
 * French template for a code from ObtenirDescription, then takes one of three paths. With
 * arguments, it fills the numbered slots. With no arguments and a trailing {0},
 * ContientPlaceholderFacultatif and SupprimerPlaceholderFacultatif drop that slot. Otherwise it
 * keeps the template unchanged. Only a trailing {0} is treated as optional, so a template with {0}
 * mid-sentence, called with no arguments, keeps its literal braces. The result is a serializable
 * object carrying both the code and the final text.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurEcriture
    {
        /// <summary>
        /// The code clients can test on; Description holds the human-readable text that goes with
        /// it.
        /// </summary>
        [DataMember]
        public BRIDATOEnumErreursEcriture Erreur { get; set; }

        /// <summary>
        /// After Construire, this is the final text, formatted or with its optional slot removed,
        /// never the raw template unless no rule applied.
        /// </summary>
        [DataMember]
        public String Description { get; set; }

        public ErreurEcriture() { }

        /// <summary>
        /// Stores the description exactly as given, with no template lookup or formatting;
        /// Construire is the path that yields the standard messages.
        /// </summary>
        public ErreurEcriture(BRIDATOEnumErreursEcriture erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }

        /// <summary>
        /// Construit une ErreurEcriture à partir d'un code d'erreur et d'arguments facultatifs.
        /// Le message peut contenir {0}, {1}... — s'il n'y a pas d'arguments, un placeholder
        /// {0} placé en fin de message est simplement retiré.
        /// </summary>
        public static ErreurEcriture Construire(BRIDATOEnumErreursEcriture erreur, params object[] args)
        {
            // Unknown codes fall to the default text "Erreur ecriture.", which has no slot, so
            // every branch below handles it without change.
            string description = ObtenirDescription(erreur);

            string descriptionFinale;
            // A call with no extra arguments gives an empty params array, and an explicit null
            // array gives null; both skip formatting and go to the placeholder check.
            if (args != null && args.Length > 0)
            {
                // string.Format throws FormatException when the template names an index beyond
                // args, e.g. PlanDeClassementIntrouvableJournal needs {0} and {1}, so one argument
                // fails; surplus arguments are ignored. Example: JournalBloque with "VT" gives "Le
                // journal VT est bloqué."
                descriptionFinale = string.Format(description, args);
            }
            else if (ContientPlaceholderFacultatif(description))
            {
                // Supprime le placeholder facultatif {0} et retire les espaces parasites
                descriptionFinale = SupprimerPlaceholderFacultatif(description);
            }
            else
            {
                // Reached for templates with no slot and for templates whose {0} is not at the
                // end, e.g. JournalInexistant without arguments returns "Le journal {0} n'existe
                // pas." verbatim.
                descriptionFinale = description;
            }

            // The code passed in is kept even when it fell to the default message, so callers
            // still see the original enum value.
            return new ErreurEcriture(erreur, descriptionFinale);
        }

        /// <summary>
        /// Maps each code to a French template whose {0} and {1} are string.Format slots filled by
        /// Construire. Of the listed templates, only GenerationEcriture and GenerationLigneEcriture
        /// end with {0}, so they are the only ones whose slot is dropped when no detail is passed.
        /// Templates with two slots, such as the plan de classement ones, need at least two
        /// arguments.
        /// </summary>
        private static string ObtenirDescription(BRIDATOEnumErreursEcriture erreur)
        {
            switch (erreur)
            {
                case BRIDATOEnumErreursEcriture.CodeDossierObligatoire:
                    return "Le code dossier est obligatoire.";

                case BRIDATOEnumErreursEcriture.CodeDossierIntrouvable:
                    return "Le dossier portant le code {0} est introuvable en comptabilité.";

                case BRIDATOEnumErreursEcriture.FichierSourceVideOuCorrompu:
                    return "Le fichier source a été trouvé mais son contenu est vide ou corrompu.";

                case BRIDATOEnumErreursEcriture.PlanDeClassementIntrouvableJournal:
                    return "Le plan de classement du dossier {0} est introuvable pour le journal {1}.";

                case BRIDATOEnumErreursEcriture.PlanDeClassementIntrouvableGI:
                    return "Le plan de classement du dossier {0} a été trouvé en comptabilité pour le journal {1} mais est introuvable en Gestion.";

                case BRIDATOEnumErreursEcriture.JournalNonSpecifie:
                    return "Le code du journal de l'écriture doit obligatoirement être renseigné.";

                case BRIDATOEnumErreursEcriture.JournalInexistant:
                    return "Le journal {0} n'existe pas.";

                case BRIDATOEnumErreursEcriture.JournalBloque:
                    return "Le journal {0} est bloqué.";

                case BRIDATOEnumErreursEcriture.DocumentIncompatibleBordereau:
                    return "Le journal {0} est en mode bordereau, impossible d'associer un document à une de ses lignes d'écritures.";

                case BRIDATOEnumErreursEcriture.JourNonUniqueModePiece:
                    return "La date doit être unique sur l'ensemble des lignes de l'écriture dans un journal de type pièce.";

                case BRIDATOEnumErreursEcriture.PieceNonUnique:
                    return "Le numéro de pièce doit être unique sur l'ensemble des lignes de l'écriture sur un journal de type pièce.";

                case BRIDATOEnumErreursEcriture.ReferenceGEDBordereau:
                    return "Dans un journal en mode bordereau, la reference GED doit se trouver sur les lignes d'écritures.";

                case BRIDATOEnumErreursEcriture.ReferenceGEDPiece:
                    return "Dans un journal en mode pièce, la reference GED doit se trouver sur l'écriture.";

                case BRIDATOEnumErreursEcriture.DateInvalide:
                    return "La date est invalide.";

                case BRIDATOEnumErreursEcriture.EcritureSansLigne:
                    return "Une écriture doit contenir au minimum 2 lignes d'écriture.";

                case BRIDATOEnumErreursEcriture.DateNonCompriseNM1:
                    return "La date {0} ne se trouve pas dans l'exercice N ou N+1 du dossier.";

                case BRIDATOEnumErreursEcriture.DateAnterieurEditionDef:
                    return "La date de l'écriture ne doit pas être antérieure à la date de l'édition définitive.";

                case BRIDATOEnumErreursEcriture.EcritureNonEquilibree:
                    return "L'écriture n'est pas équilibrée pour un montant de {0}.";

                case BRIDATOEnumErreursEcriture.PieceInvalide:
                    return "La pièce {0} fait plus de 16 caractères.";

                case BRIDATOEnumErreursEcriture.NumeroFactureInvalide:
                    return "Le numéro de facture {0} fait plus de 20 caractères.";

                case BRIDATOEnumErreursEcriture.NumeroFactureInactif:
                    return "Le numéro de facture n'est pas activé sur le journal {0}.";

                case BRIDATOEnumErreursEcriture.CompteNonSpecifie:
                    return "Le code du compte doit obligatoirement être renseigné.";

                case BRIDATOEnumErreursEcriture.CompteCaractereInterdit:
                    return "Le code du compte {0} comporte un ou des caractères interdits";

                case BRIDATOEnumErreursEcriture.CompteInexistant:
                    return "Le compte {0} n'existe pas.";

                case BRIDATOEnumErreursEcriture.CompteCollectif:
                    return "Impossible de générer une écriture sur le compte collectif {0}.";

                case BRIDATOEnumErreursEcriture.CompteInterditSaisie:
                    return "Le compte {0} est paramétré comme interdit à la saisie.";

                case BRIDATOEnumErreursEcriture.QuantiteInactive:
                    return "La gestion de la quantité n'est pas activé sur le dossier.";

                case BRIDATOEnumErreursEcriture.QuantiteManquante:
                    return "Les unités de quantité 1 et 2 sont toutes les deux manquantes.";

                case BRIDATOEnumErreursEcriture.PeriodeCompteInterdit:
                    return "Le compte {0} n'est pas autorisé avec une période.";

                case BRIDATOEnumErreursEcriture.PeriodeDateInvalide:
                    return "Dans la période pour le compte {0}, la date de début ne peut pas être supérieure à la date de fin.";

                case BRIDATOEnumErreursEcriture.CodeTVACompteInvalide:
                    return "Le code de TVA doit être saisi sur une ligne d'écriture avec un compte hors taxe.";

                case BRIDATOEnumErreursEcriture.CodeTVAInexistant:
                    return "Le code de TVA {0} n'existe pas dans le dossier.";

                case BRIDATOEnumErreursEcriture.MontantDebitEtCredit:
                    return "Une ligne d'écriture ne peut pas contenir un montant au débit et au crédit.";

                case BRIDATOEnumErreursEcriture.ModeReglementCompteInvalide:
                    return "La ligne d'écriture avec le compte {0} ne peut pas contenir de mode de réglement.";

                case BRIDATOEnumErreursEcriture.ModeReglementInvalide:
                    return "Le mode de réglement {0} n'existe pas.";

                case BRIDATOEnumErreursEcriture.EcheanceSansMontant:
                    return "Une ligne d'échéance doit avoir un montant.";

                case BRIDATOEnumErreursEcriture.EcheanceReglementInvalide:
                    return "Le mode de réglement {0} n'existe pas dans l'échance.";

                case BRIDATOEnumErreursEcriture.AnalytiqueInactive:
                    return "L'analytique n'est pas activé sur le compte.";

                case BRIDATOEnumErreursEcriture.AnalytiqueSoldeIncorrect:
                    return "Le solde analytique n'est pas égale au montant de la ligne d'écriture.";

                case BRIDATOEnumErreursEcriture.AnalytiqueInactiveCompte:
                    return "Le compte {0} n'a pas l'analytique d'activée.";

                case BRIDATOEnumErreursEcriture.AnalytiqueDebitCredit:
                    return "Une ligne analytique ne peut pas avoir un montant au débit et au crédit.";

                case BRIDATOEnumErreursEcriture.AnalytiqueSansMontant:
                    return "Une ligne analytique doit avoir un montant au crédit ou au débit.";

                // Used as a prefix followed by optional detail: with "timeout" it gives "Erreur
                // lors de la génération de l'écriture. timeout"; with no argument the trailing
                // slot is removed.
                case BRIDATOEnumErreursEcriture.GenerationEcriture:
                    return "Erreur lors de la génération de l'écriture. {0}";

                case BRIDATOEnumErreursEcriture.GenerationLigneEcriture:
                    return "Erreur lors de la génération des lignes de l'écriture. {0}";

                case BRIDATOEnumErreursEcriture.ParametresDatesInvalides:
                    return "Format de date invalide dans les paramètres de la requête.";

                case BRIDATOEnumErreursEcriture.PeriodeSuppressionIncorrecte:
                    return "La date de fin ne peut pas être antérieure à la date de début.";

                case BRIDATOEnumErreursEcriture.DateAnterieurPremierExercice:
                    return "La date ne peut pas être antérieure au premier exercice du dossier.";

                // Any value not listed above, including an integer cast to the enum outside its
                // named members, gets this generic text.
                default:
                    return "Erreur ecriture.";
            }
        }

        /// <summary>
        /// True when the text, ignoring trailing whitespace, ends in {0}: "Erreur lors de la
        /// génération de l'écriture. {0}" matches, "Le journal {0} est bloqué." does not. The trim
        /// lets a template with spaces after the slot still match.
        /// </summary>
        private static bool ContientPlaceholderFacultatif(string texte)
        {
            return texte.TrimEnd().EndsWith("{0}");
        }

        /// <summary>
        /// Retire le placeholder {0} terminal et les espaces restants en fin de texte.
        /// "Erreur lors de la génération de l'écriture. {0}" → "Erreur lors de la génération de l'écriture."
        /// </summary>
        private static string SupprimerPlaceholderFacultatif(string texte)
        {
            // Trimming the same way as ContientPlaceholderFacultatif makes LastIndexOf find the
            // trailing {0} that method tested. This method is only called after that check
            // succeeds, so index is always found and Substring gets a valid length.
            string txt = texte.TrimEnd();
            int index = txt.LastIndexOf("{0}", StringComparison.Ordinal);
            // Supprimer le placeholder
            return txt.Substring(0, index).TrimEnd();
        }
    }
}
