/*
 * Declares a read-write record with a Lib, an MtStr held as string, a Dr and Cpt, a
 * JourMin/JourMax pair and a double Tolerance. It also holds LibEcr, BridatoCodeOpe, RegCode,
 * RegParam and Jnl.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBridatoBanqueParam
    {
        int Id { get; set; }
        string Lib { get; set; }
        string MtStr { get; set; }
        string Dr { get; set; }
        string Cpt { get; set; }
        /// <summary>
        /// JourMin and JourMax form a pair of int bounds, but nothing in this contract requires
        /// JourMin to be at most JourMax.
        /// </summary>
        int JourMin { get; set; }
        int JourMax { get; set; }
        double Tolerance { get; set; }
        string LibEcr { get; set; }
        string BridatoCodeOpe { get; set; }
        int RegCode { get; set; }
        string RegParam { get; set; }
        string Jnl { get; set; }
    }
}
