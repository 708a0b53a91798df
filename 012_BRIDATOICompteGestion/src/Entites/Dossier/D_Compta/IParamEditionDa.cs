/*
 * Declares one entry with CycCode, Nom and Options strings, an integer Ordre and a bool Inclus.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IParamEditionDa
    {
        int Id { get; set; }
        string CycCode { get; set; }
        string Nom { get; set; }
        string Options { get; set; }
        int Ordre { get; set; }
        bool Inclus { get; set; }
    }
}
