using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Fichier cache des terminologies (XML) : la liste et le checksum des tables dont elle vient.
    /// </summary>
    public class BRIDATOTerminologieSwap
    {
        public string Checksum { get; set; }
        public BRIDATOTerminologie[] Terminologies { get; set; }
    }
}
