using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	/// <summary>
	/// Classe regroupant les méthodes d'accès aux données de la table DOC_CRIT pour la base archive
	/// </summary>
	internal class BRIDATOTableDoc_crit_Archive : BRIDATOTableDoc_crit
	{
        
        /// <summary>
        /// Constructeur de la classe BRIDATOTableDoc_crit_Archive
        /// </summary>
        /// <param name="bddcnx">La connection</param>
        public BRIDATOTableDoc_crit_Archive( BRIDATOBddCnx bddcnx ) : base( bddcnx, true )
		{
		}
	}
}
