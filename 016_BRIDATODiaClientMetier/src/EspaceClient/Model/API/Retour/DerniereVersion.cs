/*
 * Latest version of a program, which adds a readme link, a text date and a download link.
 */
namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour
{
    public class DerniereVersion: VersionProgramme
    {
        public string LienLisezMoi { get; set; }
        public string Date { get; set; }
        public string LienTelechargement { get; set; }

    }
}
