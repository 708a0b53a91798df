/*
 * Describes one threshold setting: its identifier, whether it is active, how its value is entered,
 * warning and critical limits or a decimal value, and a display order. The two-argument
 * constructor fills defaults by production area, with a separate switch over the identifier for
 * each area. An identifier not listed for that area, or an area that is not handled, leaves only
 * Identifiant and Actif set. Actualiser then lays stored values over those defaults while keeping
 * the identifier and input type.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil
{
    public class BRIDATOObjetSeuilDetails
    {
        public BRIDATOEnumSeuil Identifiant { get; set; }

        /// <summary>
        /// Initialized before either constructor body runs, so every new threshold starts active.
        /// </summary>
        public bool Actif { get; set; } = true;

        public BRIDATOEnumSeuilType TypeValeur { get; set; }

        /// <summary>
        /// Null when the identifier has no default in its area, and for the monetary threshold,
        /// which uses ValeurDecimale instead.
        /// </summary>
        public int? Avertissement { get; set; }

        public int? Critique { get; set; }

        /// <summary>
        /// Set only by the SaisieMonetaire default, where it starts at 0.
        /// </summary>
        public decimal? ValeurDecimale { get; set; }

        /// <summary>
        /// Held as a string so that accounting tax deadlines can be numbered "3/1" to "3/8" within
        /// position 3.
        /// </summary>
        public string Ordre { get; set; }

        /// <summary>
        /// Leaves Identifiant at the enum's zero value and all limits null.
        /// </summary>
        public BRIDATOObjetSeuilDetails()
        {

        }

        public BRIDATOObjetSeuilDetails(BRIDATOEnumIndicateurProduction production, BRIDATOEnumSeuil identifiant)
        {
            Identifiant = identifiant;

            // Example: (Comptabilite, SeuilISTauxNormal) gives SaisieMonetaire with ValeurDecimale
            // 0; (GedGrc, SeuilISTauxNormal) matches no case in the GedGrc switch and keeps null
            // limits; any other production value runs no generator.
            switch (production)
            {
                case BRIDATOEnumIndicateurProduction.GedGrc:
                    GenererSeuilGedGrcParDefaut();
                    break;
                case BRIDATOEnumIndicateurProduction.Comptabilite:
                    GenererSeuilComptabiliteParDefaut();
                    break;
                case BRIDATOEnumIndicateurProduction.GestionInterne:
                    GenererSeuilGestionInterneParDefaut();
                    break;
            }
        }

        /// <summary>
        /// For the three day counts the warning limit is below the critical one; EvenementStatut is
        /// a multiple choice whose limits, 2 and 1, are stored as given.
        /// </summary>
        private void GenererSeuilGedGrcParDefaut()
        {
            switch (Identifiant)
            {

                case BRIDATOEnumSeuil.PaniereNombreJoursApresDateDepot:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 10;
                    Ordre = "1";
                    break;

                case BRIDATOEnumSeuil.SignatureNombreJoursApresDateEnvoi:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 2;
                    Critique = 5;
                    Ordre = "2";
                    break;

                case BRIDATOEnumSeuil.ScellementNombreJoursApresDateEnvoi:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 2;
                    Critique = 5;
                    Ordre = "3";
                    break;

                case BRIDATOEnumSeuil.EvenementStatut:
                    TypeValeur = BRIDATOEnumSeuilType.ChoixMultiple;
                    Avertissement = 2;
                    Critique = 1;
                    Ordre = "4";
                    break;
            }
        }

        /// <summary>
        /// Deposit and bank-statement delays have Avertissement 0 and Critique 5, while every
        /// tax-return deadline has the reverse order, Avertissement 5 and Critique 0.
        /// </summary>
        private void GenererSeuilComptabiliteParDefaut()
        {
            switch (Identifiant)
            {

                case BRIDATOEnumSeuil.PaniereAchatVenteNombreJoursApresDateDepot:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 0;
                    Critique = 5;
                    Ordre = "1";
                    break;

                case BRIDATOEnumSeuil.ReleveBancaireNombreJoursApresDateDepot:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 0;
                    Critique = 5;
                    Ordre = "2";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesTvaNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/1";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesLiasseNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/2";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesISNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/3";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesCETNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/4";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesDAS2NombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/5";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesDividendesNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/6";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesTSNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/7";
                    break;

                case BRIDATOEnumSeuil.DeclarationsFiscalesTGAPNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "3/8";
                    break;

                case BRIDATOEnumSeuil.SeuilISTauxNormal:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieMonetaire;
                    ValeurDecimale = 0M;
                    Ordre = "4";
                    break;
            }
        }

        /// <summary>
        /// Payment transfer and client reminder entries (Ordre 7 and 8) start with both limits at
        /// 0.
        /// </summary>
        private void GenererSeuilGestionInterneParDefaut()
        {
            switch (Identifiant)
            {
                case BRIDATOEnumSeuil.ChargesNombreJoursAvantDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "1";
                    break;

                case BRIDATOEnumSeuil.ObligationsNombreJoursAvantDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 5;
                    Critique = 0;
                    Ordre = "2";
                    break;

                case BRIDATOEnumSeuil.TempsNonFactures:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 100;
                    Critique = 500;
                    Ordre = "3";
                    break;

                case BRIDATOEnumSeuil.TempsBudget:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 80;
                    Critique = 100;
                    Ordre = "4";
                    break;

                case BRIDATOEnumSeuil.HonorairesHorsTaxeRestantAFacturer:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 100;
                    Critique = 500;
                    Ordre = "5";
                    break;

                case BRIDATOEnumSeuil.TransfertFactureNombreJoursApresEdition:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 30;
                    Critique = 45;
                    Ordre = "6";
                    break;

                case BRIDATOEnumSeuil.TransfertReglementNombreJoursApresReception:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 0;
                    Critique = 0;
                    Ordre = "7";
                    break;

                case BRIDATOEnumSeuil.RelanceClientNombreJoursApresDateEcheance:
                    TypeValeur = BRIDATOEnumSeuilType.SaisieNumerique;
                    Avertissement = 0;
                    Critique = 0;
                    Ordre = "8";
                    break;
            }
        }

        /// <summary>
        /// Identifiant and TypeValeur keep their computed values, and a null argument changes
        /// nothing; a null limit in seuil does replace the default, e.g. TempsBudget 80/100
        /// overlaid with 70/null gives 70/null.
        /// </summary>
        public void Actualiser(BRIDATOObjetSeuilDetails seuil)
        {
            if(seuil == null)
            {
                return;
            }

            Avertissement = seuil.Avertissement;
            Critique = seuil.Critique;
            Ordre = seuil.Ordre;
            Actif = seuil.Actif;
            ValeurDecimale = seuil.ValeurDecimale;
        }
    }
}
