/*
 * Checks API import parameters through the business layer: the journal code must resolve to a
 * journal, then the account length text is checked, and the first failure leaves its message in
 * MessageErreur.
 */
using BRIDATO.DiaClient.Metier.iCompte.IDepot;
namespace BRIDATO.DiaClient.Metier.iCompte.IDepot
{
    internal class ControlParam
    {
        private ACDiCompteMetier metierICompte { get; set; }

        public string MessageErreur { get; set; }

        public ControlParam(ACDiCompteMetier metierICompte)
        {
            this.metierICompte = metierICompte;
        }

        public bool VerifierParametreImportAPI(string LongCpt, string CodeJnl)
        {
            bool ret = true;

            // The journal is checked first, so when both checks would fail only the journal
            // message is set.
            if (!ExisteCodeJournal(CodeJnl))
            {
                MessageErreur = "Code Journal inexistant !";
                ret = false;
            }
            else if (!VerifLongueurCptImportAPI(LongCpt))
            {
                MessageErreur = "Longueur de compte incorrect !";
                ret = false;
            }

            return ret;
        }
        private bool ExisteCodeJournal(string CodeJnl)
        {
            return metierICompte.RecupJournal(CodeJnl) != null ? true : false;
        }

        private bool VerifLongueurCptImportAPI(string LongCpt)
        {
            // Passes when the text contains any of these substrings anywhere, so "13", "19" and
            // "90" pass while "10" fails.
            return LongCpt.Contains("09") || LongCpt.Contains("9") || LongCpt.Contains("13") || LongCpt.Contains("15");
        }
    }
}
