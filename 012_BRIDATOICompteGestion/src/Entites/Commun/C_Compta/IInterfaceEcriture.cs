/*
 * Declares a record keyed by an integer Id in which almost every member is an integer Pos and Lg
 * pair named after a field, such as Jnl, Cpt, Int, Piece, Deb, Cre and Dc. A few strings and flags
 * set format, separator and matching details.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IInterfaceEcriture
    {
        int Id { get; set; }
        int JnlPos { get; set; }
        int JnlLg { get; set; }
        int CptPos { get; set; }
        int CptLg { get; set; }
        int IntPos { get; set; }
        int IntLg { get; set; }
        /// <summary>
        /// The date is spread over three pairs, Annee, Mois and Jour, read with the FormatDate
        /// string. The Ech pairs below repeat that triple with their own FormatDateEch.
        /// </summary>
        int AnneePos { get; set; }
        int AnneeLg { get; set; }
        int MoisPos { get; set; }
        int MoisLg { get; set; }
        int JourPos { get; set; }
        int JourLg { get; set; }
        int PiecePos { get; set; }
        int PieceLg { get; set; }
        int DebPos { get; set; }
        int DebLg { get; set; }
        int CrePos { get; set; }
        int CreLg { get; set; }
        int DcPos { get; set; }
        int DcLg { get; set; }
        /// <summary>
        /// DcVal is the only string in this part, paired with the DcPos and DcLg integers just
        /// above.
        /// </summary>
        string DcVal { get; set; }
        int DevPos { get; set; }
        int DevLg { get; set; }
        bool Tri { get; set; }
        string FormatDate { get; set; }
        int LetPos { get; set; }
        int LetLg { get; set; }
        int Entete { get; set; }
        int AnneeEchPos { get; set; }
        int AnneeEchLg { get; set; }
        int MoisEchPos { get; set; }
        int MoisEchLg { get; set; }
        int JourEchPos { get; set; }
        int JourEchLg { get; set; }
        string FormatDateEch { get; set; }
        string CarIgnore { get; set; }
        string SepTxt { get; set; }
        bool RupturePiece { get; set; }
        /// <summary>
        /// Sec1, Sec2 and Sec3 are three separate pairs rather than a collection, so each must be
        /// handled by name.
        /// </summary>
        int Sec1Pos { get; set; }
        int Sec1Lg { get; set; }
        int Sec2Pos { get; set; }
        int Sec2Lg { get; set; }
        int Sec3Pos { get; set; }
        int Sec3Lg { get; set; }
        int LibAnaPos { get; set; }
        int LibAnaLg { get; set; }
        int LibCptPos { get; set; }
        int LibCptLg { get; set; }
        int AuxClpos { get; set; }
        int AuxCllg { get; set; }
        string AuxCliRadical { get; set; }
        int AuxFourPos { get; set; }
        int AuxFourLg { get; set; }
        string AuxFourRadical { get; set; }
        int UnitePos { get; set; }
        int UniteLg { get; set; }
        int QuPos { get; set; }
        int QuLg { get; set; }
        /// <summary>
        /// RgltPos and RgltLg come with a RgltTypes string, as the two auxiliary pairs above come
        /// with their Radical strings.
        /// </summary>
        int RgltPos { get; set; }
        int RgltLg { get; set; }
        string RgltTypes { get; set; }
    }
}
