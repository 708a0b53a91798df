/*
 * Declares a read-write record keyed by a string Id. It combines Lib, Lib1 and Lib2 labels, Tva
 * settings, and links such as Cptcol, CrCode, CompteRef, BsCode and PecCode. Several fields are
 * kept once for N and again for Np1.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICompte
    {
        string Id { get; set; }
        string Categ { get; set; }
        string Lib { get; set; }
        /// <summary>
        /// Lettrable, Qte, Act and Calcul are strings while Col, HtAuto and InterditSaisie are
        /// bool, so the string fields are not limited to two states.
        /// </summary>
        string Lettrable { get; set; }
        string JnlCentr { get; set; }
        string RegroupEc { get; set; }
        string Qte { get; set; }
        string Nota { get; set; }
        bool Col { get; set; }
        string Act { get; set; }
        string Cptcol { get; set; }
        string DerLet { get; set; }
        /// <summary>
        /// NivRel is a byte, so it holds 0 to 255, while SeuilRel is a double.
        /// </summary>
        byte NivRel { get; set; }
        string Calcul { get; set; }
        string CrCode { get; set; }
        string CompteRef { get; set; }
        bool IntraComm { get; set; }
        string TypeTva { get; set; }
        string Ca3 { get; set; }
        string Ca12 { get; set; }
        string TvaCode { get; set; }
        string BsCode { get; set; }
        string NoteTiers { get; set; }
        string Lib1 { get; set; }
        string Lib2 { get; set; }
        string EcrType { get; set; }
        /// <summary>
        /// DerEcr is an int while DerLet is a string.
        /// </summary>
        int DerEcr { get; set; }
        bool HtAuto { get; set; }
        bool InterditSaisie { get; set; }
        string PosteLib { get; set; }
        string PosteNote { get; set; }
        string PecCode { get; set; }
        string Assimile { get; set; }
        bool PtSuspens { get; set; }
        bool PtRegle { get; set; }
        string Mon { get; set; }
        double SeuilRel { get; set; }
        /// <summary>
        /// NotaNp1, CalculNp1, PtSuspensNp1, PtRegleNp1 and PermNp1 shadow Nota, Calcul, PtSuspens,
        /// PtRegle and Perm with the same types.
        /// </summary>
        string NotaNp1 { get; set; }
        string CalculNp1 { get; set; }
        bool PtSuspensNp1 { get; set; }
        bool PtRegleNp1 { get; set; }
        bool NoteImpgl { get; set; }
        bool Perm { get; set; }
        bool PermNp1 { get; set; }
        bool NoteLet { get; set; }
        string Ana { get; set; }
    }
}
