/*
 * Request parameters that pair an optional address id with a list of program versions.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Params
{
    public class ProgrammesComptabiliteApiParams
    {
        public long? AdrId { get; set; }
        public List<VersionProgramme> VersionsProgrammes { get; set; }
    }
}
