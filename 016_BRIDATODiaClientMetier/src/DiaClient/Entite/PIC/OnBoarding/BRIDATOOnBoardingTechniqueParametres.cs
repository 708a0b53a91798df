/*
 * Technical onboarding request fields: a cabinet identifier, label and URL, plus a type code.
 */
namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC.OnBoarding
{
    public class BRIDATOOnBoardingTechniqueParametres
    {
        public string IdentifiantCabinet { get; set; }
        public string LibelleCabinet { get; set; }
        public string UrlCabinet { get; set; }
        public string TypeOd { get; set; }
    }
}
