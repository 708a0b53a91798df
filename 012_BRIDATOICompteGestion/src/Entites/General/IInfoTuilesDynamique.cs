/*
 * Contract for the values of IInfoTuilesDynamique: five int counters and two strings,
 * MajDonneesIComptes and DerniereEcritureICompta.
 */
namespace BRIDATO.ICompte.Gestion.Entites.General
{
    public interface IInfoTuilesDynamique
    {
        int NombreReleveIBanque { get; set; }

        int NombreFactureRefusees { get; set; }

        int NombreFactureAIntegrer { get; set; }

        string MajDonneesIComptes { get; set; }

        int NombreTachesICompta { get; set; }

        int NombreEcrituresAIntegrer { get; set; }

        string DerniereEcritureICompta { get; set; }
    }
}
