/*
 * Declares a record keyed by an integer Id in which every member except Id and BqeCode is a
 * string. It includes a Rs, the address parts NumVoie, NatVoie, Hameau, Cplt, Postal and Bureau,
 * and contact and identification codes. It also carries a CptCode string alongside the integer
 * BqeCode.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ITiers
    {
        int Id { get; set; }
        string Rs { get; set; }
        string NumVoie { get; set; }
        string NatVoie { get; set; }
        string Hameau { get; set; }
        string Cplt { get; set; }
        string Postal { get; set; }
        string Bureau { get; set; }
        string Tel { get; set; }
        string Fax { get; set; }
        string Insee { get; set; }
        string Siren { get; set; }
        string Nic { get; set; }
        string Ape { get; set; }
        string Cee { get; set; }
        string Frp { get; set; }
        string Cdi { get; set; }
        string Ref { get; set; }
        string Regl { get; set; }
        int BqeCode { get; set; }
        string CptCode { get; set; }
        string Profession { get; set; }
        string Prenom { get; set; }
        string AdrEmail { get; set; }
        string Pays { get; set; }
        string ZoneOcr { get; set; }
        string Titre { get; set; }
    }
}
