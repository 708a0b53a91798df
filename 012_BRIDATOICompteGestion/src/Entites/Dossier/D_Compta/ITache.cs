/*
 * Declares one dated entry with Sujet, Note and Categorie strings, a Termine flag and integer
 * links.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ITache
    {
        int Id { get; set; }
        System.DateTime DateCreation { get; set; }
        string Sujet { get; set; }
        string Note { get; set; }
        bool Termine { get; set; }
        /// <summary>
        /// Avancement is an int beside a separate Termine bool; the interface neither links the two
        /// nor bounds Avancement.
        /// </summary>
        int Avancement { get; set; }
        string Categorie { get; set; }
        int EcrCode { get; set; }
        int BridatoCode { get; set; }
    }
}
