/*
 * Thin business wrapper over the user-rights tables: each method builds a fresh table object on
 * the inherited connection and forwards one read, save, delete or security update to it, so it
 * keeps no state between calls.
 */
using BRIDATO.iPaie.Gestion;
using BRIDATO.iPaie.Gestion.Securite;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Metier
{
    public class BRIDATOMetierWuserDroit : BRIDATOMetierPaie
    {
        public BRIDATOMetierWuserDroit(BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {

        }
        public BRIDATOEnrWuser_droit getWuser_droit(long userISuiteID, CodeSecuriteTable codeSecuriteTable, string sCode)
        {
            var drt = (new BRIDATOTableWuser_droit(cnx)).getWuser_droits(userISuiteID, codeSecuriteTable, sCode);

            // The table query can match several rows; only the first is returned, and null means
            // the user has no right for that table and code.
            if (drt.Length > 0)
            {
                return drt[0];
            }

            return null;
        }
        public BRIDATOEnrWuser_droit addWuser_droit(BRIDATOEnrWuser_droit enr)
        {
            return (new BRIDATOTableWuser_droit(cnx)).SauvegardeEnregistrement(enr);
        }
        public bool delWuser_droit(BRIDATOEnrWuser_droit enr)
        {
            return (new BRIDATOTableWuser_droit(cnx)).DeleteEnregistrement(enr);
        }
        public BRIDATOEnrDroit_fonctionnel[] recupDroitFonctionnel()
        {
            return (new BRIDATOTableDroit_fonctionnel(cnx)).enregistrements;
        }
        public void gestionSecurite(string[] autorises, CodeSecuriteTable codeSecuriteTable, long wuser_id)
        {
            (new BRIDATOTableWuser_droit(cnx)).gestionSecurite(autorises, codeSecuriteTable, wuser_id);
        }
    }
}
