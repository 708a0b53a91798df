using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Mandats de délégation à la plateforme agréée (ADRESSE_PDP_MANDAT), un par dossier.
    /// </summary>
    internal class BRIDATOTableAdresse_pdp_mandat : BRIDATOTable<BRIDATOEnrAdresse_pdp_mandat>
    {
        public BRIDATOTableAdresse_pdp_mandat(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableAdresse_pdp_mandat(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdresse_pdp_mandat);
        }

        /// <summary>
        /// Null when the dossier has no mandate; if several rows match, the first one read is
        /// returned.
        /// </summary>
        internal BRIDATOEnrAdresse_pdp_mandat RecupererAdressePdpMandatDuDossier(long adrId)
        {
            SQLSelectEnregistrements("ADR_ID=" + adrId.ToString());
            return enregistrements.FirstOrDefault();
        }

        internal BRIDATOEnrAdresse_pdp_mandat[] RecupererAdressePdpMandatParDossiers(IEnumerable<long> idsAdresse)
        {
            // Null or empty ids give an empty array without any database query.
            long[] ids = idsAdresse?.ToArray() ?? new long[0];
            if (ids.Length == 0) return new BRIDATOEnrAdresse_pdp_mandat[0];
            SQLSelectEnregistrements(outilSQL.construitConditionIn(ids, "ADR_ID"));
            return enregistrements;
        }

        /// <summary>Enregistre les mandats : création des nouveaux, mise à jour des existants.</summary>
        internal BRIDATOEnrAdresse_pdp_mandat[] CreerOuActualiserAdressePdpMandat(IEnumerable<BRIDATOEnrAdresse_pdp_mandat> mandats)
        {
            // The sequence is materialised once before saving, and a null sequence throws from
            // ToArray. Returns the records as saved.
            return SauvegardeEnregistrements(mandats.ToArray());
        }
    }
}
