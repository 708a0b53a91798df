/*
 * Request parameters for a program's latest version: an optional address id, a contract number and
 * a program id.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Params
{
    public class ProgrammesDerniereVersionApiParams
    {
        public long? AdrId { get; set; }
        public string NumeroContrat { get; set; }
        public long IdProgramme { get; set; }
    }
}
