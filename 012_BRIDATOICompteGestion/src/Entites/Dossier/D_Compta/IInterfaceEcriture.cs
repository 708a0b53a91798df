/*
 * Declares a name, one integer Pos member per column (including separate year, month and day
 * members), and the Entete, CarIgnore, FormatDate and DcVal settings.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IInterfaceEcriture
    {
        int Id { get; set; }
        string Nom { get; set; }
        int JnlPos { get; set; }
        int CptPos { get; set; }
        int AnneePos { get; set; }
        int MoisPos { get; set; }
        int JourPos { get; set; }
        int DebPos { get; set; }
        int CrePos { get; set; }
        int AnneeEchPos { get; set; }
        int MoisEchPos { get; set; }
        int JourEchPos { get; set; }
        int PiecePos { get; set; }
        int LibellePos { get; set; }
        int IntitulePos { get; set; }
        int TiersPos { get; set; }
        /// <summary>
        /// CarIgnore is an int here, but IInterfaceBalance declares a member with the same name as
        /// a string, so a value moved between the two needs a conversion.
        /// </summary>
        int CarIgnore { get; set; }
        int Entete { get; set; }
        string FormatDate { get; set; }
        string DcVal { get; set; }
        int DcPos { get; set; }
    }
}
