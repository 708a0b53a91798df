/*
 * Holds the error details carried by PicErreurApiException, with the status code kept as text.
 */
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

public class PicErreur
{
    public string StatusCode { get; set; }
    public string Message    { get; set; }
    public string Source     { get; set; }
}
