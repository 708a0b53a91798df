/*
 * Declares a read-write record of cumulative amounts in Ht and Tva pairs: Cum, DejaDecl and
 * Saisie, for the Ca and F groups and their Enc and Dec variants. It also holds Edite, Transmis,
 * Compta, Acompte and Groupe flags and an int DaaId.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICerfaTva
    {
        int Id { get; set; }

        /// <summary>
        /// AnneeStr and MoisStr are strings, so callers must parse them before comparing periods
        /// numerically.
        /// </summary>
        string AnneeStr { get; set; }
        string MoisStr { get; set; }
        bool Edite { get; set; }
        bool Transmis { get; set; }
        bool Compta { get; set; }
        double CumCaHt { get; set; }
        double CumCaTva { get; set; }
        double DejaDeclHt { get; set; }
        double DejaDeclTva { get; set; }
        double CumCaHtEnc { get; set; }
        double CumCaTvaEnc { get; set; }
        double CumCaHtEncSaisie { get; set; }
        double CumCaTvaEncSaisie { get; set; }
        /// <summary>
        /// SaisieEnc is a string, unlike the double CumCaHtEncSaisie and CumCaTvaEncSaisie just
        /// before it; SaisieDec follows the same rule.
        /// </summary>
        string SaisieEnc { get; set; }
        string Remb { get; set; }
        int DaaId { get; set; }
        bool Acompte { get; set; }
        bool Groupe { get; set; }
        string DosReg { get; set; }
        /// <summary>
        /// CumFHt through CumFTvaDecSaisie repeat the Cum, DejaDecl and Saisie pattern for F. Every
        /// amount comes as an Ht and Tva pair.
        /// </summary>
        double CumFHt { get; set; }
        double CumFTva { get; set; }
        double DejaDeclHtDec { get; set; }
        double DejaDeclTvaDec { get; set; }
        double CumFHtDec { get; set; }
        double CumFTvaDec { get; set; }
        double CumFHtDecSaisie { get; set; }
        double CumFTvaDecSaisie { get; set; }
        string SaisieDec { get; set; }
    }
}
