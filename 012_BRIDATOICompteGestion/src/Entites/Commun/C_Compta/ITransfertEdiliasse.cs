/*
 * Declares a read-write contract for one record made of an integer Id and thirteen string fields,
 * including postal, Tel and Fax details; every implementer must expose both a getter and a setter
 * for each.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ITransfertEdiliasse
    {

        int Id { get; set; }
        string Juridique { get; set; }
        string Rs { get; set; }
        string NumVoie { get; set; }
        string NatVoie { get; set; }
        string Cplt { get; set; }
        string Postal { get; set; }
        string Bureau { get; set; }
        string Expert { get; set; }
        string NumRelais { get; set; }
        string Commune { get; set; }
        string Tel { get; set; }
        string Fax { get; set; }
        string Support { get; set; }
    }
}
