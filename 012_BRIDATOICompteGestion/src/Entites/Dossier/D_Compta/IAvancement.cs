/*
 * Declares a read-write settings record keyed by a string Id. It holds a CptCode, an int DateBal,
 * an int GedFiltre, a Collectif string and a series of independent boolean flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IAvancement
    {
        string Id { get; set; }
        string CptCode { get; set; }
        int DateBal { get; set; }
        bool CptSolde { get; set; }
        bool CptRev { get; set; }
        bool CptSuper { get; set; }
        bool Avance { get; set; }
        bool GrQuest { get; set; }
        bool Lettrage { get; set; }
        bool ArreterDateRev { get; set; }
        int GedFiltre { get; set; }
        bool Totalisation { get; set; }
        bool CptNonMouv { get; set; }
        bool MasquerOri { get; set; }
        bool CptSuspens { get; set; }
        /// <summary>
        /// CptNonMouvN, CptNonMouvNm1 and CptNonMouvNm2 are three separate flags that sit alongside
        /// the general CptNonMouv flag.
        /// </summary>
        bool CptNonMouvN { get; set; }
        bool CptNonMouvNm1 { get; set; }
        bool CptNonMouvNm2 { get; set; }
        string Collectif { get; set; }
        bool ComparerFinEx { get; set; }
        bool EvitCycNonMouv { get; set; }
    }
}
