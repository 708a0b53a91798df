/*
 * Declares a record holding Invariant, Reference, Cab and Dos strings, address and identity
 * strings, Ocfi-prefixed strings, five double surface values and Cadastral-prefixed strings. Its
 * integer Id is declared last.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ILocaux
    {
        string Invariant { get; set; }
        string Reference { get; set; }
        string Cab { get; set; }
        string Dos { get; set; }
        string Occupation { get; set; }
        /// <summary>
        /// Parking and Soussol are plain flags, separate from the SurfParkCouv and SurfParkNonCouv
        /// doubles below.
        /// </summary>
        bool Parking { get; set; }
        bool Soussol { get; set; }
        string Adr1 { get; set; }
        string Adr2 { get; set; }
        string DescrLot { get; set; }
        string Siren { get; set; }
        string NomDenom { get; set; }
        string PrenomSuite { get; set; }
        string TitreFj { get; set; }
        string OcfiRof { get; set; }
        string OcfiActivite { get; set; }
        string OcfiAdrNumvoie { get; set; }
        string OcfiAdrCompl { get; set; }
        string OcfiAdrCp { get; set; }
        string OcfiAdrVille { get; set; }
        double SurfPrinc { get; set; }
        double SurfSecCouv { get; set; }
        double SurfSecNonCouv { get; set; }
        double SurfParkCouv { get; set; }
        double SurfParkNonCouv { get; set; }
        string CategRevise { get; set; }
        /// <summary>
        /// All five Cadastral members are strings, so any leading zeros or letters in them are kept
        /// as given rather than parsed.
        /// </summary>
        string CadastralDepart { get; set; }
        string CadastralCommune { get; set; }
        string CadastralPrefixeSec { get; set; }
        string CadastralSec { get; set; }
        string CadastralNumPlan { get; set; }
        int Id { get; set; }
    }
}
