using System;
using System.Linq;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Environnements (serveurs de production) du cabinet, lus une fois par connexion.
    /// </summary>
    public class BRIDATOMetierEnvironnement : BRIDATOMetierDia
    {
        private BRIDATOEnrEnvironnement[] _environnements;

        public BRIDATOMetierEnvironnement(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        /// <param name="bRecharger">relit la table au lieu de la liste déjà lue</param>
        public BRIDATOEnrEnvironnement[] RecupererEnvironnements(bool bRecharger)
        {
            if (_environnements == null || bRecharger)
                _environnements = new BRIDATOTableEnvironnement(cnx).enregistrements;
            return _environnements;
        }

        /// <summary>
        /// Environnement d'un code (sans tenir compte de la casse), null s'il n'existe pas.
        /// </summary>
        public BRIDATOEnrEnvironnement RecupererEnvironnement(string sCode, bool bRecharger)
        {
            return RecupererEnvironnements(bRecharger).FirstOrDefault(T => string.Equals(T.sCode, sCode, StringComparison.OrdinalIgnoreCase));
        }
    }
}
