using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED
{
    /// <summary>
    /// Erreur de la GED paie : plan de classement système mal placé ou déplacement de documents
    /// refusé.
    /// </summary>
    public class BRIDATOGedPaieException : BRIDATOException
    {
        public BRIDATOGedPaieException(string message) : base(message) { }
    }

    /// <summary>
    /// Type système d'un plan de classement (ARBOGED_I_SYSTEME) : 0 pour un plan de classement
    /// utilisateur.
    /// </summary>
    public enum eTypeArboGed
    {
        Aucun = 0,
        Paie = 1
    }
}
