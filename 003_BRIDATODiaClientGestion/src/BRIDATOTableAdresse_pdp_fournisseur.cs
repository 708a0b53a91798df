using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Mailles d'adressage assignées aux dossiers clients (ADRESSE_PDP_FOURNISSEUR), une par dossier.
    /// </summary>
    internal class BRIDATOTableAdresse_pdp_fournisseur : BRIDATOTable<BRIDATOEnrAdresse_pdp_fournisseur>
    {
        /// <summary>
        /// The public constructor always opens the live table; the internal one lets the caller
        /// choose the archive table.
        /// </summary>
        public BRIDATOTableAdresse_pdp_fournisseur(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableAdresse_pdp_fournisseur(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdresse_pdp_fournisseur);
        }

        /// <summary>
        /// Only the first row read is returned; null when the dossier has no row.
        /// </summary>
        internal BRIDATOEnrAdresse_pdp_fournisseur RecupererParAdrId(long adrId)
        {
            SQLSelectEnregistrements("ADR_ID=" + adrId.ToString());
            return enregistrements.FirstOrDefault();
        }

        internal BRIDATOEnrAdresse_pdp_fournisseur[] RecupererAdressesPdpFournisseurParAdressesIds(IEnumerable<long> adressesIds)
        {
            // A null sequence is treated as empty, and the early return skips the query, so no IN
            // condition is ever built from an empty list.
            long[] ids = adressesIds?.ToArray() ?? new long[0];
            if (ids.Length == 0) return new BRIDATOEnrAdresse_pdp_fournisseur[0];
            SQLSelectEnregistrements(outilSQL.construitConditionIn(ids, "ADR_ID"));
            return enregistrements;
        }
    }
}
