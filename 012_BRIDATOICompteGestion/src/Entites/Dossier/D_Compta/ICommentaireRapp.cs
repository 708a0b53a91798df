/*
 * Declares a read-write Commentaire with a DateRev, keyed by a string Id; ICommentaire_rapp has
 * identical members.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICommentaireRapp
    {
        string Id { get; set; }
        DateTime DateRev { get; set; }
        string Commentaire { get; set; }
    }
}
