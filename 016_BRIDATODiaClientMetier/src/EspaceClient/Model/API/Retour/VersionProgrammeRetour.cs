namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour
{
    /// <summary>
    /// Returned program version, which adds the program's name and a download link.
    /// </summary>
    public class VersionProgrammeRetour : VersionProgramme
    {
        public string NomProgramme { get; set; }
        public string LienTelechargement { get; set; }
    }
}
