/*
 * Declares a string-keyed entry with Formule, Libelle and a Bloque flag.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IControleBalCd
    {
        string Id { get; set; }
        string Formule { get; set; }
        string Libelle { get; set; }
        bool Bloque { get; set; }
    }
}
