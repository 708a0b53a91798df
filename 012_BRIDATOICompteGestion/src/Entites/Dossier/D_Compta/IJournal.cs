/*
 * Declares a wide settable record keyed by a string Id, with doubles for Tva, a byte and short
 * pair for DerMois and DerAnnee, numbered string slots and a few bool and DateTime flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IJournal
    {
        /// <summary>
        /// Identifiant unique
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Libellé du journal
        /// </summary>
        string Lib { get; set; }

        /// <summary>
        /// Nature du journal
        /// </summary>
        int Nature { get; set; }

        string Type { get; set; }
        /// <summary>
        /// Tva is a double, so values computed from it carry binary rounding; 0.1 + 0.2 evaluates
        /// to 0.30000000000000004, not 0.3.
        /// </summary>
        double Tva { get; set; }
        string CptTva { get; set; }
        string ContrAuto { get; set; }
        string Mon { get; set; }
        /// <summary>
        /// DerMois is a byte (0 to 255) and DerAnnee a short (-32768 to 32767); assigning an int
        /// needs a cast, and an unchecked (byte)300 wraps to 44 instead of failing.
        /// </summary>
        byte DerMois { get; set; }
        short DerAnnee { get; set; }
        string DerPiece { get; set; }
        /// <summary>
        /// Ri0 to Ri4 and Cf0 to Cf9 are separately named string slots with no indexer, so code
        /// reaching them by number must map each number to its property itself.
        /// </summary>
        string Ri0 { get; set; }
        string Ri1 { get; set; }
        string Ri2 { get; set; }
        string Ri3 { get; set; }
        string Ri4 { get; set; }
        string Cf0 { get; set; }
        string Cf1 { get; set; }
        string Cf2 { get; set; }
        string Cf3 { get; set; }
        string Cf4 { get; set; }
        string Cf5 { get; set; }
        string Cf6 { get; set; }
        string Cf7 { get; set; }
        string Cf8 { get; set; }
        string Cf9 { get; set; }
        string Qte { get; set; }
        string RechCpt { get; set; }
        string GestionTva { get; set; }
        string RazLib { get; set; }
        string RazNumCpt { get; set; }
        string DupInt { get; set; }
        string Ech { get; set; }
        string LibContr { get; set; }
        int ArbogedId { get; set; }
        string ArbogedCh { get; set; }
        string ParSaisie { get; set; }
        /// <summary>
        /// DateBloq is a non-nullable DateTime and cannot be null.
        /// </summary>
        System.DateTime DateBloq { get; set; }
        bool Icompta { get; set; }
        bool Ext { get; set; }
        string MasqPiece { get; set; }
        string MsqDate { get; set; }
        bool RuptJour { get; set; }
    }
}
