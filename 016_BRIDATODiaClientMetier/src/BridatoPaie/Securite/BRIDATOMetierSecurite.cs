using System.Linq;
using BRIDATO.PaieExpert.Gestion.Dossier;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.Securite
{
    /// <summary>
    /// Profil de sécurité paie.
    /// </summary>
    public class BRIDATOObjetProfil
    {
        public string Code = "";
    }

    /// <summary>
    /// Sécurité paie du dossier en cours.
    /// </summary>
    public class BRIDATOMetierSecurite : BRIDATOMetierDia
    {
        public BRIDATOMetierSecurite(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        /// <summary>
        /// Profil du dossier : le droit de type profil de la base paie qui n'est rattaché à aucun
        /// utilisateur (WUSER_ID 0) ; code vide s'il n'y en a pas.
        /// </summary>
        public BRIDATOObjetProfil RecupererProfilDossierCourant()
        {
            BRIDATOTableWuser_droit table = new BRIDATOTableWuser_droit(cnxDia.GetConnexionPaieAdresseEnCours());
            table.SQLSelectEnregistrements(new[] { new BRIDATOEnrWuser_droit { iType = (int)BRIDATOEnumTypeDroitUtilisateur.Profil } }, "WUSERDRT_ID");
            BRIDATOEnrWuser_droit droit = table.enregistrements.FirstOrDefault(T => T.idWuser == 0 && T.iType == (int)BRIDATOEnumTypeDroitUtilisateur.Profil);
            return new BRIDATOObjetProfil { Code = droit == null ? "" : droit.sCode };
        }
    }
}
