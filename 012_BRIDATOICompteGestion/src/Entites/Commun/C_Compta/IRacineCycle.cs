/*
 * Declares an integer Id with Racine, Lib and CycCode strings.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IRacineCycle
    {
        int Id { get; set; }
        string Racine { get; set; }
        string Lib { get; set; }
        string CycCode { get; set; }
    }
}
