using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Connexions web (WEB_CONNEXION).
    /// </summary>
    internal class BRIDATOTableWeb_connexion : BRIDATOTable<BRIDATOEnrWeb_connexion>
    {
        public BRIDATOTableWeb_connexion(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWeb_connexion(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_connexion);
        }

        internal BRIDATOEnrWeb_connexion[] RecupererWebConnexion(BRIDATOFiltreWeb_connexion filtre)
        {
            // The filter builds its own condition from the connection. Every matching connection
            // is returned, with no order imposed here.
            SQLSelectEnregistrements(filtre.getConditionSQL(cnx));
            return enregistrements;
        }
    }
}
