using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Plans de classement GED autorisés aux utilisateurs web, par liaison au dossier
    /// (WEBUSER_ARBOGED). Sans ligne, l'utilisateur n'est pas limité.
    /// </summary>
    internal class BRIDATOTableWebuser_arboged : BRIDATOTable<BRIDATOEnrWebuser_arboged>
    {
        public BRIDATOTableWebuser_arboged(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWebuser_arboged(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWebuser_arboged);
        }

        /// <summary>Ids des plans de classement autorisés à l'utilisateur sur le dossier.</summary>
        internal long[] recupPlanDeClassementAutorise(long idWuser, long iAdrId)
        {
            SQLSelectEnregistrements("WEBUSER_ARBOGED.WUSER_ID=" + idWuser.ToString()
                + " AND WEBUSER_ARBOGED.WUSER_ADRESSE_ID IN (SELECT WUSER_ADRESSE_ID FROM webuser_adresse WHERE WUSER_ID=" + idWuser.ToString()
                + " AND ADR_ID=" + iAdrId.ToString() + ")");
            return enregistrements.Select(T => T.idArboged).Distinct().ToArray();
        }
    }
}
