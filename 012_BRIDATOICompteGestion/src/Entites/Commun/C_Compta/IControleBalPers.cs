/*
 * Declares exactly the members of IControleBalCd under a separate interface name.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IControleBalPers
    {
        string Id { get; set; }
        string Formule { get; set; }
        string Libelle { get; set; }
        bool Bloque { get; set; }
    }
}
