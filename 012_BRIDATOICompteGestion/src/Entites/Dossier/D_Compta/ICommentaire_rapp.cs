/*
 * Declares the same three members as ICommentaireRapp under another name, so the two remain
 * distinct, non-interchangeable types.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICommentaire_rapp
    {
        string Id { get; set; }
        DateTime DateRev { get; set; }
        string Commentaire { get; set; }
    }
}
