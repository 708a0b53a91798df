/*
 * Declares a string-keyed record whose members are all strings, with no numeric or date type among
 * them. Siren and Nic sit beside address, contact and sending fields. TmpNumVoieStr and NumVoie
 * are declared as two distinct properties.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IDestinataire
    {
        string Id { get; set; }
        string Lib { get; set; }
        string Siren { get; set; }
        string Nic { get; set; }
        string TmpNumVoieStr { get; set; }
        string NomVoie { get; set; }
        string Cplt { get; set; }
        string Ville { get; set; }
        string Cp { get; set; }
        string Type { get; set; }
        string Pays { get; set; }
        string NumGtc { get; set; }
        string NomExpert { get; set; }
        string CodeBanque { get; set; }
        string SupportEnvoi { get; set; }
        string TypeEnvoi { get; set; }
        string Tel { get; set; }
        string Fax { get; set; }
        string Email { get; set; }
        string AgrOga { get; set; }
        string CptCode { get; set; }
        string NumVoie { get; set; }
    }
}
