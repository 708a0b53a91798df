/*
 * Parameters for a due-date schedule edition on client or supplier accounts, with an optional
 * grouping range and five due-date column bounds. Normaliser cleans the values and Valider
 * enforces the rules. Calling Normaliser first means trimmed grouping bounds are the ones
 * compared.
 */
using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params
{
    public sealed class EcheancierParams : EditionBornesComptesParams
    {
        public EditionComptesType TypeComptes { get; set; } = EditionComptesType.Client;

        public bool TriTiers { get; set; }

        public bool GestionRegroupement { get; set; }
        public string RegroupementDebut { get; set; }
        public string RegroupementFin { get; set; }

        // Bornes des colonnes d'échéance
        public int DebCol1 { get; set; } = 0;
        /// <summary>
        /// The defaults 0, 30, 60, 90 and 120 satisfy Valider, because all are non-negative and
        /// non-decreasing.
        /// </summary>
        public int FinCol1 { get; set; } = 30;
        public int FinCol2 { get; set; } = 60;
        public int FinCol3 { get; set; } = 90;
        public int FinCol4 { get; set; } = 120;

        public string Titre()
        {
            switch (TypeComptes)
            {
                case EditionComptesType.Client: return "Edition de l'échéancier clients";
                case EditionComptesType.Fournisseur: return "Edition de l'échéancier fournisseurs";
                default: return "Edition de l'échéancier";
            }
        }

        /// <summary>
        /// Returns an empty string for any type other than Client or Fournisseur.
        /// </summary>
        public string CategorieFiltre()
        {
            switch (TypeComptes)
            {
                case EditionComptesType.Client: return "Client";
                case EditionComptesType.Fournisseur: return "Fournisseur";
                default: return "";
            }
        }

        public string SuffixFichier()
        {
            switch (TypeComptes)
            {
                case EditionComptesType.Client: return "EcheancierClients";
                case EditionComptesType.Fournisseur: return "EcheancierFournisseurs";
                default: return "Echeancier";
            }
        }

        public override void Normaliser()
        {
            base.Normaliser();

            RegroupementDebut = TrimOrNull(RegroupementDebut);
            RegroupementFin = TrimOrNull(RegroupementFin);

            // Grouping bounds are dropped when grouping is off, so values entered while it was off
            // are not kept.
            if (!GestionRegroupement)
            {
                RegroupementDebut = null;
                RegroupementFin = null;
            }

            // TriTiers is forced to true whatever the caller set.
            TriTiers = true;
        }

        public override void Valider()
        {
            // Runs the period date checks and the account-range check before the schedule-specific
            // rules.
            base.Valider();

            if (TypeComptes != EditionComptesType.Client && TypeComptes != EditionComptesType.Fournisseur)
                throw new ArgumentException("Echéancier : TypeComptes doit être Client ou Fournisseur.");

            if (GestionRegroupement)
            {
                if (string.IsNullOrWhiteSpace(RegroupementDebut) || string.IsNullOrWhiteSpace(RegroupementFin))
                    throw new ArgumentException("RegroupementDebut/Fin obligatoires si GestionRegroupement=true.");

                // The comparison is ordinal and case-insensitive: RegroupementDebut "b" with
                // RegroupementFin "A" throws, because "A" sorts before "b" once case is ignored.
                if (string.Compare(RegroupementFin, RegroupementDebut, StringComparison.OrdinalIgnoreCase) < 0)
                    throw new ArgumentException("RegroupementFin doit être >= RegroupementDebut.");
            }

            if (DebCol1 < 0 || FinCol1 < 0 || FinCol2 < 0 || FinCol3 < 0 || FinCol4 < 0)
                throw new ArgumentException("Les bornes de colonnes doivent être >= 0.");

            // Bounds may be equal: FinCol1 = FinCol2 = 60 passes, while FinCol2 = 90 with FinCol3
            // = 60 throws.
            if (DebCol1 > FinCol1 || FinCol1 > FinCol2 || FinCol2 > FinCol3 || FinCol3 > FinCol4)
                throw new ArgumentException("Bornes de colonnes incohérentes.");
        }
    }
}
