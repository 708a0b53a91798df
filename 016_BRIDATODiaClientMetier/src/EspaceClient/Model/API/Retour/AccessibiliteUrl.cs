/*
 * Result of testing a URL: the HTTP success flag and status, a message, an optional business error
 * code and the inner exception text.
 */
namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour
{
    public class AccessibiliteUrl
    {
        public bool IsSuccessStatusCode { get; set; }
        public int StatusCode { get; set; }
        public string Message { get; set; }
        public long? CodeErreurMetier { get; set; }
        public string InnerException { get; set; }
    }
}
