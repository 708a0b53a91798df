/*
 * Returned result combining a compatibility flag with the program versions, each carrying a name
 * and a download link.
 */
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour
{
    public class ComptabiliteVersions
    {
        public bool EstCompatible { get; set; }
        public List<VersionProgrammeRetour> VersionsProgrammes { get; set; }
    }
}
