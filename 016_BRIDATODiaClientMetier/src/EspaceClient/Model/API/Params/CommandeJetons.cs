/*
 * Holds the parameters of a token order sent to the API. Required marks the properties that
 * DataAnnotations validation checks. ToString gives a readable one-line summary.
 */
using BRIDATO.DiaClient.Metier.EspaceClient.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Params
{
    public class CommandeJetons
    {
        [Required] public long AdrId { get; set; }
        [Required] public string CodeClient { get; set; }
        [Required] public string MotDePasse { get; set; }
        [Required] public string NomServeur { get; set; }
        [Required] public string NomBase { get; set; }
        [Required] public string UuidBase { get; set; }
        [Required] public int NbJetons { get; set; }
        public BRIDATOEnumCommandeType Type { get; set; }
        public string NomCollaborateur { get; set; }
        public string EmailCollaborateur { get; set; }

        /// <summary>
        /// Builds "{AdrId=…, CodeClient=…, …, EmailCollaborateur=…}" from every property except
        /// MotDePasse, so the password never appears in the text.
        /// </summary>
        public override string ToString()
        {
            // The doubled "{{" in the interpolated string gives one literal opening brace, and the
            // closing brace is appended as a plain string at the end.
            var sb = new StringBuilder($"{{{nameof(AdrId)}={AdrId}, {nameof(CodeClient)}={CodeClient}, {nameof(NomServeur)}={NomServeur}, ");

            sb.Append($"{nameof(NomBase)}={NomBase}, {nameof(UuidBase)}={UuidBase}, {nameof(NbJetons)}={NbJetons}, " +
                      $"{nameof(Type)}={Type}, ");

            sb.Append($"{nameof(NomCollaborateur)}={NomCollaborateur}, " +
                      $"{nameof(EmailCollaborateur)}={EmailCollaborateur}" +
                      "}");

            return sb.ToString();
        }
    }
}
