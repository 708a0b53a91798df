/*
 * Carries the firm identifier, label, URL and TypeOd value that are sent for technical onboarding.
 */
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.OnBoarding;

public class OnBoardingTechniqueParametres
{
    public string IdentifiantCabinet { get; set; }
    public string LibelleCabinet     { get; set; }
    public string UrlCabinet         { get; set; }
    public string TypeOd             { get; set; }
}
