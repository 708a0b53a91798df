/*
 * Declares one settable record of string fields, mostly identity and address parts, plus an
 * integer BqeCode. Every other member is a string.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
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
        /// <summary>
        /// Siren and Nic are strings, so leading zeros survive: "012345678" parsed as an int would
        /// become 12345678.
        /// </summary>
        string Siren { get; set; }
        string Nic { get; set; }
        string Ape { get; set; }
        string Cee { get; set; }
        string Frp { get; set; }
        string Cdi { get; set; }
        string Ref { get; set; }
        string Regl { get; set; }
        /// <summary>
        /// BqeCode is an int while CptCode is a string, and ILigneEcriture also declares CptCode as
        /// a string.
        /// </summary>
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
