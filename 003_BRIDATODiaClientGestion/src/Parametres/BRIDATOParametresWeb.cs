/*
 * Sets the inherited fields from one connection: BRIDATOTableWeb_parametre,
 * BRIDATOTableWeb_param_model, and cnx cast to IACDConnexionDia, which throws InvalidCastException
 * when cnx lacks that interface.
 */
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion.Parametres
{
    public class BRIDATOParametresWeb : BRIDATOParametres
    {
        internal BRIDATOParametresWeb(BRIDATOBddCnx cnx) : base(cnx)
        {
            tableParametre = new BRIDATOTableWeb_parametre(cnx);
            tableParametreDefaut = new BRIDATOTableWeb_param_model(cnx);
            cnxDia = (IACDConnexionDia)(object)cnx;
        }
    }
}
