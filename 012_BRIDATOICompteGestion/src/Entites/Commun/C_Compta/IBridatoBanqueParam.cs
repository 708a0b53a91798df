/*
 * Declares a record keyed by an integer Id. MtStr, JourMinStr and JourMaxStr are strings, so any
 * numeric reading of them happens outside this contract. Tolerance is a double, and RegCode is an
 * integer paired with a RegParam string.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IBridatoBanqueParam
    {
        int Id { get;  set; }
        string Lib { get;set; }
        string MtStr { get;set; }
        string Dr { get;set; }
        string Cpt { get;set; }
        string JourMinStr { get;set; }
        string JourMaxStr { get;set; }
        double Tolerance { get;set; }
        string LibEcr { get;set; }
        string BridatoCodeOpe { get;set; }
        int RegCode { get;set; }
        string RegParam { get;set; }
        string Jnl { get;set; }
    }
}
