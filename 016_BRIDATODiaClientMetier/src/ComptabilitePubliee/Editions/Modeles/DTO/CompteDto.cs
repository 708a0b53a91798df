/*
 * Describes an account by code, label, RegroupementEcritures and TypeTva; every string starts
 * empty rather than null.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    internal sealed class CompteDto
    {
        public string CodeCompte { get; set; } = "";
        public string LibelleCompte { get; set; } = "";
        public string RegroupementEcritures { get; set; } = "";
        public string TypeTva { get; set; } = "";
    }
}
