using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    /// <summary>
    /// One trial-balance row; RowType tells account rows from other row kinds.
    /// </summary>
    public sealed class BalanceLigneDto
    {
        public string CodeCompte { get; set; }
        public string LibelleCompte { get; set; }

        public string Categorie { get; set; }
        public int? Classe { get; set; }
        public string CycleCode { get; set; }
        public string RegroupementEcritures { get; set; }

        public decimal Debit { get; set; }
        public decimal Credit { get; set; }

        /// <summary>
        /// Derived, never stored: a positive value means a debit balance, a negative one a credit
        /// balance. Example: Debit 150, Credit 200 gives -50.
        /// </summary>
        public decimal SoldeN => Debit - Credit;
        /// <summary>
        /// Stored rather than derived, since only current-year Debit and Credit are held here.
        /// </summary>
        public decimal SoldeN1 { get; set; }

        /// <summary>
        /// Affectation patrimoine pour l'exercice N.
        /// null => fallback automatique sur le signe du solde.
        /// </summary>
        public decimal? AffDebiteurOverride { get; set; }
        /// <summary>
        /// Affectation patrimoine pour l'exercice N.
        /// null => fallback automatique sur le signe du solde.
        /// </summary>
        public decimal? AffCrediteurOverride { get; set; }

        /// <summary>
        /// Affectation patrimoine pour l'exercice N-1.
        /// </summary>
        public decimal? AffSoldeN1Override { get; set; }

        /// <summary>
        /// The override wins even when it is zero, so setting 0m suppresses the debit column
        /// whatever the sign of SoldeN. Example: SoldeN 120 with no override gives 120.
        /// </summary>
        public decimal SoldeNDebiteur => AffDebiteurOverride ?? (SoldeN > 0m ? SoldeN : 0m);
        /// <summary>
        /// Returned as a positive amount. Example: SoldeN -50 gives 50, while SoldeN 0 gives 0 in
        /// both columns.
        /// </summary>
        public decimal SoldeNCrediteur => AffCrediteurOverride ?? (SoldeN < 0m ? -SoldeN : 0m);

        public BRIDATOEnumEditionBalanceRowType RowType { get; set; }
    }
}
