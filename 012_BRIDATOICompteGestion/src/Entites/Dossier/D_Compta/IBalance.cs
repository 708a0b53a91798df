/*
 * Declares a read-write record keyed by a string Id. It holds Deb and Cre doubles for N and for
 * Np1, each in a plain variant and a Rev variant, with CptCateg and CycCode strings.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBalance
    {
        string Id { get; set; }
        string CptCateg { get; set; }
        string Rev { get; set; }
        double DebN { get; set; }
        double CreN { get; set; }
        double DebNp1 { get; set; }
        double CreNp1 { get; set; }
        string CycCode { get; set; }
        double DebNRev { get; set; }
        double CreNRev { get; set; }
        double DebNp1Rev { get; set; }
        double CreNp1Rev { get; set; }
        string ColCodeRev { get; set; }
        string ColCodeSup { get; set; }
        /// <summary>
        /// RevNp1, ColCodeRevNp1 and ColCodeSupNp1 mirror Rev, ColCodeRev and ColCodeSup for Np1.
        /// </summary>
        string RevNp1 { get; set; }
        string ColCodeRevNp1 { get; set; }
        string ColCodeSupNp1 { get; set; }

    }
}
