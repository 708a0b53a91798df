using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrements Qonto des dossiers (ADRESSE_QONTO).
    /// </summary>
    internal class BRIDATOTableAdresse_qonto : BRIDATOTable<BRIDATOEnrAdresse_qonto>
    {
        public BRIDATOTableAdresse_qonto(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableAdresse_qonto(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdresse_qonto);
        }

        /// <summary>
        /// The identifier is a string, so the condition goes through construitConditionEgal.
        /// Returns the first match, or null when there is none.
        /// </summary>
        internal BRIDATOEnrAdresse_qonto RecupererParIdentifiantEnregistrementQonto(string identifiant)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(identifiant, "ADRQONTO_ID_ENREGISTREMENT"));
            return enregistrements.FirstOrDefault();
        }
    }
}
