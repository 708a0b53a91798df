/*
 * Declares a contract that pairs a JsonCategorie and a Poste with a note and two double amounts.
 * It also holds a document id, tagged by the same OrigineDocument enum that
 * ILigneReleveBRIDATOBanque uses.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    public interface ILigneVentilationBridatoBanque
    {
        JsonCategorie Categ { get; set; }
        Poste Poste { get; set; }
        string Note { get; set; }
        double Deb { get; set; }
        double Cre { get; set; }
        long IdDocument { get; set; }
        OrigineDocument OrgDocument { get; set; }
    }
}
