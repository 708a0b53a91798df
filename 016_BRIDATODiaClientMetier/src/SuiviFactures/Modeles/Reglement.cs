/*
 * Holds the bank code, journal code and treasury account used to settle an invoice.
 */
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class Reglement
    {
        public int CodeBanque { get; set; }

        public string CodeJournal { get; set; }

        public string CompteDeTresorerie { get; set; }

        public Reglement()
        {
        }

        /// <summary>
        /// Copies the bank and journal values from an accounting row. The row is dereferenced
        /// without a null check, so it must not be null.
        /// </summary>
        public Reglement(DonneesFacture donneesFacture)
        {
            CodeBanque = donneesFacture.BQE_CODE;
            CodeJournal = donneesFacture.JNL_CODE;
            CompteDeTresorerie = donneesFacture.JNL_CF0;
        }
    }
}
