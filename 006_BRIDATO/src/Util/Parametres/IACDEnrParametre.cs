/*
 * Settable string fields of one parameter record: section, entry, value and two codes.
 */
namespace BRIDATO.Util.Parametres
{
    public interface IACDEnrParametre
    {
        string sSection { get; set; }
        string sEntree { get; set; }
        string sValeur { get; set; }
        string sSocCode { get; set; }
        string sColCode { get; set; }
    }
}
