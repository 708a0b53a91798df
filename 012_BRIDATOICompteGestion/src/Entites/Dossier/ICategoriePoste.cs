/*
 * Declares a read-write record of an int id, a lib and an array of Poste.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier
{
    public interface ICategoriePoste
    {
        int id { get; set; }
        string lib { get; set; }
        /// <summary>
        /// postes is an array, so its length is fixed once assigned and it may be null.
        /// </summary>
        Poste[] postes { get; set; }
    }
}
