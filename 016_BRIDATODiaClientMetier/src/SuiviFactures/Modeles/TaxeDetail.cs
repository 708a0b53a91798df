/*
 * Holds one tax line of an invoice. The second constructor fills the code, the account, a signed
 * amount and the rate from an accounting row.
 */
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class TaxeDetail
    {
        public string Code { get; set; }

        public string CodeCompte { get; set; }

        public double Montant { get; set; }

        public double MontantHT { get; set; }

        public double MontantTTC { get; set; }

        public double Taux { get; set; }

        public TaxeDetail()
        {
        }

        public TaxeDetail(DonneesFacture donneesFacture)
        {
            Code = donneesFacture.TVA_CODE;
            CodeCompte = donneesFacture.CPT_CODE;

            // The signs are the reverse of Facture.MontantTTC: for nature 2, debit is positive and
            // credit negative. For example, debit 0 and credit 20 gives 20, and debit 20 gives
            // -20.
            if (donneesFacture.JNL_NATURE == 2)
            {
                Montant = donneesFacture.LE_DEB_ORG == 0 ? donneesFacture.LE_CRE_ORG : -donneesFacture.LE_DEB_ORG;
            }
            else
            {
                Montant = donneesFacture.LE_CRE_ORG == 0 ? donneesFacture.LE_DEB_ORG : -donneesFacture.LE_CRE_ORG;
            }

            // MontantHT and MontantTTC are not set here and stay 0.
            Taux = donneesFacture.TVA_TAUX;
        }
    }
}
