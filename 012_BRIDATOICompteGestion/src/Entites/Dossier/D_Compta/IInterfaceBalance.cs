/*
 * Declares a flat settable record of integer pairs and a few string and date members. The members
 * ending in N, Nm1, Nm2 and Np1 each repeat one shape: Deb, Cre and Dc integer pairs plus a string
 * Dc value. A change to one of these four groups should be mirrored in the other three.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IInterfaceBalance
    {
        int Id { get; set; }
        int CptPos { get; set; }
        int CptLg { get; set; }
        int IntPos { get; set; }
        int IntLg { get; set; }
        int DebNPos { get; set; }
        int DebNLg { get; set; }
        int CreNPos { get; set; }
        int CreNLg { get; set; }
        int DcNPos { get; set; }
        int DcNLg { get; set; }
        string DcNVal { get; set; }
        int DebNm1Pos { get; set; }
        int DebNm1Lg { get; set; }
        int CreNm1Pos { get; set; }
        int CreNm1Lg { get; set; }
        int DcNm1Pos { get; set; }
        int DcNm1Lg { get; set; }
        string DcNm1Val { get; set; }
        int DebNm2Pos { get; set; }
        int DebNm2Lg { get; set; }
        int CreNm2Pos { get; set; }
        int CreNm2Lg { get; set; }
        int DcNm2Pos { get; set; }
        int DcNm2Lg { get; set; }
        string DcNm2Val { get; set; }
        int DebNp1Pos { get; set; }
        int DebNp1Lg { get; set; }
        int CreNp1Pos { get; set; }
        int CreNp1Lg { get; set; }
        int DcNp1Pos { get; set; }
        int DcNp1Lg { get; set; }
        string DcNp1Val { get; set; }
        int Entete { get; set; }
        string CarIgnore { get; set; }
        /// <summary>
        /// DateImport is a non-nullable DateTime, so it cannot hold null; an unset struct default
        /// reads as DateTime.MinValue.
        /// </summary>
        System.DateTime DateImport { get; set; }
        string SepTxt { get; set; }
    }
}
