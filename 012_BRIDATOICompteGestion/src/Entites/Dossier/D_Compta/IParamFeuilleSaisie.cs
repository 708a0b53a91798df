/*
 * Declares Ordre, CptCode and Titre with a bool named Type, so only two Type values can be stored.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IParamFeuilleSaisie
    {
        int Id { get; set; }
        int Ordre { get; set; }
        string CptCode { get; set; }
        string Titre { get; set; }
        bool Type { get; set; }
    }
}
