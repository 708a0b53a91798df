using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Tuiles du portail web (WEB_TUILES), standard ou personnalisées.
    /// </summary>
    internal class BRIDATOTableWeb_tuiles : BRIDATOTable<BRIDATOEnrWeb_tuiles>
    {
        public BRIDATOTableWeb_tuiles(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWeb_tuiles(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_tuiles);
        }

        /// <summary>Tuile de l'option donnée, null si elle n'existe pas.</summary>
        internal BRIDATOEnrWeb_tuiles RecupererTuile(int iOption)
        {
            SQLSelectEnregistrements("WTUI_I_OPTION=" + iOption.ToString());
            return premierEnregistrementExist() ? enregistrements[0] : null;
        }
    }
}
