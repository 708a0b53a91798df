/*
 * Declares a read-write record pairing a Dos and Cpt with a DosPara and CptPara, under an int Lot,
 * with a Rupt flag and a Commentaire.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICompteReciproque
    {
        int Id { get; set; }
        int Lot { get; set; }
        string Dos { get; set; }
        string Cpt { get; set; }
        string DosPara { get; set; }
        string CptPara { get; set; }
        bool Rupt { get; set; }
        string Commentaire { get; set; }
    }
}
