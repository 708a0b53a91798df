/*
 * Declares a record keyed by an integer Id whose members mostly come as integer Pos and Lg pairs
 * named after a field. Cpt and Int each have one pair. The Deb, Cre and Dc pairs repeat for the N,
 * Nm1, Nm2 and Np1 sets. Entete, DateImport, CarIgnore and SepTxt complete the record.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IInterfaceBalance
    {
        int Id { get; set; }
        int CptPos { get; set; }
        int CptLg { get; set; }
        int IntPos { get; set; }
        int IntLg { get; set; }
        /// <summary>
        /// Each set holds seven members: Deb, Cre and Dc pairs plus a string DcVal. Nm1, Nm2 and
        /// Np1 repeat this block with only the suffix changed, so adding a set means adding seven
        /// properties.
        /// </summary>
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
        DateTime DateImport { get; set; }
        string CarIgnore { get; set; }
        string SepTxt { get; set; }
    }
}
