/*
 * Plain data holder for one account's balance: debit and credit totals for N and NP1, each also in
 * a _REV form, plus string revision, cycle and column codes.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    /// <summary>
    /// It has no access modifier, so the class is internal to its assembly.
    /// </summary>
    class Balance
    {
        public string CPT_CODE { get; set; }
        public string CPT_CATEG { get; set; }
        public decimal BAL_DEB_N { get; set; }
        public decimal BAL_CRE_N { get; set; }
        public decimal BAL_DEB_NP1 { get; set; }
        public decimal BAL_CRE_NP1 { get; set; }
        public decimal BAL_DEB_N_REV { get; set; }
        public decimal BAL_CRE_N_REV { get; set; }
        public decimal BAL_DEB_NP1_REV { get; set; }
        public decimal BAL_CRE_NP1_REV { get; set; }
        public string BAL_REV { get; set; }
        public string BAL_REV_NP1 { get; set; }
        public string CYC_CODE { get; set; }
        public string COL_CODE_REV { get; set; }
        public string COL_CODE_REV_NP1 { get; set; }
        public string COL_CODE_SUP { get; set; }
        public string COL_CODE_SUP_NP1 { get; set; }
    }
}
