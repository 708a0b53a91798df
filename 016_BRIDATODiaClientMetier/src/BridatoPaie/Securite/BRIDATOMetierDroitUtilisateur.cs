using System.Linq;
using BRIDATO.PaieExpert.Gestion.Dossier;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.Securite
{
    /// <summary>
    /// Droits des utilisateurs web dans la base paie du dossier en cours (table WUSER_DROIT).
    /// </summary>
    public class BRIDATOMetierDroitUtilisateur : BRIDATOMetierDia
    {
        public BRIDATOMetierDroitUtilisateur(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        public BRIDATOEnrWuser_droit[] Recuperer(long idWuser, BRIDATOEnumTypeDroitUtilisateur type)
        {
            BRIDATOTableWuser_droit table = new BRIDATOTableWuser_droit(cnxDia.GetConnexionPaieAdresseEnCours());
            table.SQLSelectEnregistrements(new[] { new BRIDATOEnrWuser_droit { idWuser = idWuser, iType = (int)type } }, "WUSERDRT_ID");
            return table.enregistrements.Where(T => T.idWuser == idWuser && T.iType == (int)type).ToArray();
        }
    }
}
