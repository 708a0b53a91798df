/*
 * Builds journal errors. Construire looks up the French template for a code, formats it with
 * string.Format, and wraps the code and text in a serializable object. Unlike the entry errors,
 * there is no special handling when arguments are missing, so the caller must supply one argument
 * for each slot the template uses.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurJournal
    {
        [DataMember]
        public BRIDATOEnumErreursJournal Erreur { get; set; }

        [DataMember]
        public String Description { get; set; }

        public ErreurJournal()
        {

        }

        public ErreurJournal(BRIDATOEnumErreursJournal erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }

        /// <summary>
        /// Example: codeExisteDeja with "AC" gives "Le journal AC existe déjà."
        /// </summary>
        public static ErreurJournal Construire(BRIDATOEnumErreursJournal erreur, params object[] args)
        {
            string description = ObtenirDescription(erreur);

            // Formats unconditionally. With no arguments, slotless templates come back unchanged,
            // but codeExisteDeja, saisieNatureIncorrect, compteTresorerieIncorrect and
            // generationJournal throw FormatException. An explicit null array throws
            // ArgumentNullException.
            string descriptionFinale = string.Format(description, args);

            return new ErreurJournal(erreur, descriptionFinale);
        }

        /// <summary>
        /// Unlisted codes return "Erreur journal.", which has no slot and so formats with any
        /// number of arguments, or none.
        /// </summary>
        private static string ObtenirDescription(BRIDATOEnumErreursJournal erreur)
        {
            switch (erreur)
            {
                case BRIDATOEnumErreursJournal.codeObligatoire:
                    return "Le code journal doit obligatoirement être renseigné.";

                case BRIDATOEnumErreursJournal.codeExisteDeja:
                    return "Le journal {0} existe déjà.";

                case BRIDATOEnumErreursJournal.codeTailleIncorrect:
                    return "Le code journal doit faire au maximum 4 caractères.";

                case BRIDATOEnumErreursJournal.nomTailleIncorrect:
                    return "Le nom du journal doit faire au maximum 30 caractères.";

                case BRIDATOEnumErreursJournal.saisieNatureIncorrect:
                    return "La nature : '{0}' du journal n'est pas valide.";

                case BRIDATOEnumErreursJournal.saisieTypeIncorrect:
                    return "Le type de saisie est incorrect.";

                case BRIDATOEnumErreursJournal.compteTresorerieIncorrect:
                    return "Le compte {0} n'est pas un compte de trésorerie.";

                case BRIDATOEnumErreursJournal.generationJournal:
                    return "Erreur lors de la génération du journal : {0}.";

                default:
                    return "Erreur journal.";
            }
        }
    }
}
