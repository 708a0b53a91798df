using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Variables de session des identités web (WEB_IDENTITY_VARS).
    /// </summary>
    internal class BRIDATOTableWeb_identity_vars : BRIDATOTable<BRIDATOEnrWeb_identity_vars>
    {
        public BRIDATOTableWeb_identity_vars(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWeb_identity_vars(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_identity_vars);
        }

        /// <summary>Variables (nom, valeur) de l'identité web ; pour un nom en double, la dernière.</summary>
        internal Dictionary<string, string> RecupererVariables(long idW)
        {
            SQLSelectEnregistrements("WID_ID=" + idW.ToString());
            return enregistrements.GroupBy(T => T.sNom).ToDictionary(T => T.Key, T => T.Last().sValeur);
        }

        /// <summary>Enregistre ces variables de l'identité web (une variable de même nom est remplacée).</summary>
        internal void SauvegarderVariables(long idW, Dictionary<string, string> variables)
        {
            if (variables == null || variables.Count == 0) return;
            DeleteEnregistrements("WID_ID=" + idW.ToString() + " AND " + outilSQL.construitConditionIn(variables.Keys.ToArray(), "WIDV_NOM"));
            SauvegardeEnregistrements(variables.Select(T => new BRIDATOEnrWeb_identity_vars { idW = idW, sNom = T.Key, sValeur = T.Value ?? "" }).ToArray());
        }
    }
}
