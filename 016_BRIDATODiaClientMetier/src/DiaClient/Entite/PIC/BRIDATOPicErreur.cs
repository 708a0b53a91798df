/*
 * Error details with a string status code, a message and a source.
 */
namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class BRIDATOPicErreur
    {
        public string StatusCode { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
    }
}
