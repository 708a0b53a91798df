using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Consommation mensuelle de factures PA par dossier (ADRESSE_PDP_CONSOMMATION).
    /// </summary>
    internal class BRIDATOTableAdresse_pdp_consommation : BRIDATOTable<BRIDATOEnrAdresse_pdp_consommation>
    {
        public BRIDATOTableAdresse_pdp_consommation(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableAdresse_pdp_consommation(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdresse_pdp_consommation);
        }

        private static string ConditionPeriode(int annee, int mois)
        {
            // Shared by the select and the sum so both use the same period.
            return "ADRPDPC_I_ANNEE=" + annee.ToString() + " AND ADRPDPC_I_MOIS=" + mois.ToString();
        }

        internal BRIDATOEnrAdresse_pdp_consommation[] RecupererConsommationPeriode(IEnumerable<long> idsAdresses, int annee, int mois)
        {
            long[] ids = idsAdresses?.ToArray() ?? new long[0];
            if (ids.Length == 0) return new BRIDATOEnrAdresse_pdp_consommation[0];
            SQLSelectEnregistrements(outilSQL.construitConditionIn(ids, "ADR_ID") + " AND " + ConditionPeriode(annee, mois));
            return enregistrements;
        }

        /// <summary>Nombre de factures du mois, tous dossiers confondus.</summary>
        internal long RecupererConsommationTotalePeriode(int annee, int mois)
        {
            // Sums over every dossier, with no ADR_ID condition.
            return (long)SQLSomme("ADRPDPC_I_NOMBRE_FACTURES", ConditionPeriode(annee, mois));
        }

        /// <summary>Supprime les consommations du dossier des mois antérieurs à celui donné.</summary>
        internal bool SupprimerConsommationsAnciennes(long idAdr, int mois, int annee)
        {
            // Year×100+month gives one ordered key: month 12 of the previous year is smaller than
            // month 1 of the next, and the strict < keeps the given month. The parameters come
            // month first, unlike the other methods.
            return DeleteEnregistrements("ADR_ID=" + idAdr.ToString() + " AND (ADRPDPC_I_ANNEE*100+ADRPDPC_I_MOIS)<" + (annee * 100 + mois).ToString());
        }
    }
}
