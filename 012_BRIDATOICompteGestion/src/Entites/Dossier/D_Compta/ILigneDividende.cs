/*
 * Holds double amounts next to bool flags: MtSaisi and MtRsi, MtIcc with MtIccSaisi, and MtZero,
 * IccZero and RsiZero.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILigneDividende
    {
        int Id { get; set; }
        int DivCode { get; set; }
        int AssCode { get; set; }
        double MtSaisi { get; set; }
        double MtRsi { get; set; }
        double PrlvCptCourant { get; set; }
        /// <summary>
        /// A double of 0 and a true flag are separate members; nothing in the interface keeps them
        /// consistent.
        /// </summary>
        bool MtZero { get; set; }
        double MtIccSaisi { get; set; }
        double MtIcc { get; set; }
        bool IccZero { get; set; }
        double Nbpart { get; set; }
        double MtRsiSaisi { get; set; }
        bool RsiZero { get; set; }
        int AssInfoRsi { get; set; }
        bool ErrCalcRsi { get; set; }
    }
}
