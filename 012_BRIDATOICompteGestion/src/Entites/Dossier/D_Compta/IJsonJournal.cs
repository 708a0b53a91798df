/*
 * Declares only the string Id and Lib members, which IJournal also declares.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IJsonJournal
    {
        string Id { get; set; }
        string Lib { get; set; }
    }
}
