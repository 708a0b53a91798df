using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Terminologie d'un code (ADRESSE, SOCIETE, DOCUMENT...) : libellés au singulier et au pluriel,
    /// personnalisés (TERMINOLOGIE) ou par défaut (TERMINOLOGIE_DEFAUT).
    /// </summary>
    [Serializable]
    public class BRIDATOTerminologie
    {
        public string code { get; set; }
        public string singulier { get; set; }
        public string pluriel { get; set; }

        public BRIDATOTerminologie()
        {
        }

        public BRIDATOTerminologie(string psCode, string psSingulier, string psPluriel)
        {
            code = psCode;
            singulier = psSingulier;
            pluriel = psPluriel;
        }
    }
}
