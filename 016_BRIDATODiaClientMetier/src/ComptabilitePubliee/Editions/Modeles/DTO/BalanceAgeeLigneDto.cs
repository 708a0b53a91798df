using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    /// <summary>
    /// Ligne calculée d’une balance âgée (TMP_BALAGEE).
    /// </summary>
    internal sealed class BalanceAgeeLigneDto
    {
        /// <summary>Regroupement (COMPTE.CPT_REGROUP_EC)</summary>
        public string Regroupement { get; set; } = "";

        /// <summary>Catégorie analytique (TMP_BALAGEE.CATEGORIE)</summary>
        public string Categorie { get; set; } = "";

        /// <summary>
        /// Account code and label are copied as they are and never null by default.
        /// </summary>
        public string CodeCompte { get; set; } = "";
        public string LibelleCompte { get; set; } = "";

        public string CodeJournal { get; set; } = "";
        public string LibelleLigne { get; set; } = "";
        public string Piece { get; set; } = "";

        /// <summary>Type de ligne (RowType).</summary>
        public BRIDATOEnumEditionBalanceAgeeRowType RowType { get; set; }

        /// <summary>Date d’origine de la ligne</summary>
        public DateTime? DateLigne { get; set; }

        /// <summary>Délai en mois</summary>
        public int? DelaiMois { get; set; }

        /// <summary>Période jour 1 (historiquement Age1). Alias : Periode1.</summary>
        public decimal Age1 { get; set; }
        /// <summary>Période jour 2.</summary>
        public decimal Age2 { get; set; }
        /// <summary>Période jour 3.</summary>
        public decimal Age3 { get; set; }
        /// <summary>Période jour 4.</summary>
        public decimal Age4 { get; set; }
        /// <summary>Période jour 5.</summary>
        public decimal Age5 { get; set; }

        /// <summary>Total de la ligne.</summary>
        public decimal Total { get; set; }

        /// <summary>Progressive (historique) - 0/1</summary>
        public bool Progressive { get; set; }

        /// <summary>Libellé affiché pour une ligne de catégorie</summary>
        public string Libelle { get; set; } = "";

        // ----------------------------------------------------------------
        // Alias Periode1..5 (mappés sur Age1..5)
        // ----------------------------------------------------------------
        public decimal Periode1 { get => Age1; set => Age1 = value; }
        /// <summary>
        /// Periode2 to Periode5 are not separate storage: writing Periode2 changes Age2, and so on.
        /// </summary>
        public decimal Periode2 { get => Age2; set => Age2 = value; }
        public decimal Periode3 { get => Age3; set => Age3 = value; }
        public decimal Periode4 { get => Age4; set => Age4 = value; }
        public decimal Periode5 { get => Age5; set => Age5 = value; }
    }
}
