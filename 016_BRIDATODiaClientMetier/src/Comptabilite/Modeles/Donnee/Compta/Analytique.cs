/*
 * Holds one analytic breakdown line: pivot debit and credit, two quantities and three section
 * codes. The second constructor copies those seven values from a BRIDATOEntiteAnalytique.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class Analytique
    {
        public Analytique() { }

        /// <summary>
        /// Only amounts, quantities and sections are copied. ANA_CODE, ANA_DEB_ORG, ANA_CRE_ORG and
        /// LE_CODE stay 0 until other code sets them.
        /// </summary>
        public Analytique(BRIDATOEntiteAnalytique entiteAnalytique)
        {
            this.ANA_DEB_PIV = entiteAnalytique.Debit;
            this.ANA_CRE_PIV = entiteAnalytique.Credit;
            this.ANA_QTE = entiteAnalytique.Quantite;
            this.ANA_QTE2 = entiteAnalytique.Quantite2;
            this.ANA_N1 = entiteAnalytique.Section1;
            this.ANA_N2 = entiteAnalytique.Section2;
            this.ANA_N3 = entiteAnalytique.Section3;
        }

        [Key]
        public int ANA_CODE     { get; set; }
        public decimal ANA_DEB_PIV  { get; set; }
        public decimal ANA_CRE_PIV  { get; set; }
        public decimal ANA_QTE      { get; set; }
        public decimal ANA_QTE2     { get; set; }
        public string ANA_N1       { get; set; }
        public string ANA_N2       { get; set; }
        public string ANA_N3       { get; set; }

        /// <summary>
        /// These three members are internal, so code outside this assembly can neither read nor set
        /// them.
        /// </summary>
        internal decimal ANA_DEB_ORG  { get; set; }
        internal decimal ANA_CRE_ORG  { get; set; }
        internal int LE_CODE { get; set; }
    }
}
