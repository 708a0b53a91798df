/*
 * Declares a read-write record with a string Code, a byte Mois, a Lib, a Reprise flag and an int
 * Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IExtraComptable
    {
        string Code { get; set; }
        byte Mois { get; set; }
        string Lib { get; set; }
        bool Reprise { get; set; }
        /// <summary>
        /// The values run from V0 to V10, so there are eleven double slots, not ten.
        /// </summary>
        double V0 { get; set; }
        double V1 { get; set; }
        double V2 { get; set; }
        double V3 { get; set; }
        double V4 { get; set; }
        double V5 { get; set; }
        double V6 { get; set; }
        double V7 { get; set; }
        double V8 { get; set; }
        double V9 { get; set; }
        double V10 { get; set; }
        int Id { get; set; }
    }
}
