/*
 * Declares one settable line with Jour and Ordre, a Piece and Lib, two Deb/Cre double pairs,
 * DateTime members, quantities with unit codes, and string and integer code links.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILigneEcriture
    {
        int Id { get; set; }
        /// <summary>
        /// Jour is a byte and Ordre a short, so an int must be cast to assign them, and
        /// out-of-range values wrap when unchecked.
        /// </summary>
        byte Jour { get; set; }
        short Ordre { get; set; }
        string Piece { get; set; }
        string Lib { get; set; }
        /// <summary>
        /// DebOrg/CreOrg and DebPiv/CrePiv are two independent double pairs; setting one pair does
        /// not update the other.
        /// </summary>
        double DebOrg { get; set; }
        double CreOrg { get; set; }
        double DebPiv { get; set; }
        double CrePiv { get; set; }
        bool Conv { get; set; }
        string Let { get; set; }
        bool Letp1 { get; set; }
        /// <summary>
        /// Anc and Rapp, like DateTva below, are non-nullable DateTime values, so an empty date
        /// reads as DateTime.MinValue.
        /// </summary>
        System.DateTime Anc { get; set; }
        System.DateTime Rapp { get; set; }
        int Folio { get; set; }
        bool Val { get; set; }
        string Regl { get; set; }
        int BqeDossier { get; set; }
        int BqeTiers { get; set; }
        bool Ext { get; set; }
        string InfosEic { get; set; }
        double Qte { get; set; }
        string Unite { get; set; }
        bool Comptage { get; set; }
        int EcrCode { get; set; }
        string CptCode { get; set; }
        string TvaCode { get; set; }
        string CptTrf { get; set; }
        string Ged { get; set; }
        int RbqCode { get; set; }
        int CodeMdb { get; set; }
        System.DateTime DateTva { get; set; }
        int ValEcr { get; set; }
        string UnCode { get; set; }
        string Url { get; set; }
        string Note { get; set; }
        double Taux { get; set; }
        bool LetPartiel { get; set; }
        string Facture { get; set; }
        /// <summary>
        /// Qte2 and UnCode2 repeat the shape of Qte and UnCode, a double and a string code.
        /// </summary>
        double Qte2 { get; set; }
        string UnCode2 { get; set; }
    }
}
