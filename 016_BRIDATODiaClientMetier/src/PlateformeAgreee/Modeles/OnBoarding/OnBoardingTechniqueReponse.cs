/*
 * Holds the Id and Secret pair returned by technical onboarding.
 */
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.OnBoarding;

public class OnBoardingTechniqueReponse
{
    public string Id     { get; set; }
    public string Secret { get; set; }
}
