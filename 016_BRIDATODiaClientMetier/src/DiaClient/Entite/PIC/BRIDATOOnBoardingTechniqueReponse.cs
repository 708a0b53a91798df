/*
 * Technical onboarding response carrying an identifier and a secret string.
 */
namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class BRIDATOOnBoardingTechniqueReponse
    {
        public string Id { get; set; }
        public string Secret { get; set; }
    }
}
