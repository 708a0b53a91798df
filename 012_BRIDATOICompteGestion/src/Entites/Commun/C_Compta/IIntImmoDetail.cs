/*
 * Declares an entry tying a Champ string to an integer Pos, with Code, Obligatoire and Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IIntImmoDetail
    {
        int Code { get; set; }
        string Champ { get; set; }
        int Pos { get; set; }
        bool Obligatoire { get; set; }
        int Id { get; set; }
    }
}
