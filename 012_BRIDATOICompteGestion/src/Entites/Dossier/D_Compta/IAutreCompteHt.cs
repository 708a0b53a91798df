/*
 * Declares a read-write record linking a CptCode to a CptCodeHt, with int Frequence and Ordre
 * values.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IAutreCompteHt
    {
        string CptCode { get; set; }
        string CptCodeHt { get; set; }
        int Frequence { get; set; }
        int Ordre { get; set; }
        int Id { get; set; }
    }
}
