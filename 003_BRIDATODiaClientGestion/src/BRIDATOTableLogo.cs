using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Logos (LOGO).
    /// </summary>
    internal class BRIDATOTableLogo : BRIDATOTable<BRIDATOEnrLogo>
    {
        public BRIDATOTableLogo(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableLogo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Écrit dans le fichier le logo (LOGO_BLOB) rattaché à un enregistrement : code de sa
        /// table et clé externe ; faux s'il n'y en a pas.
        /// </summary>
        internal bool RecupererLogo(string sCode, string sCleExt, System.IO.FileInfo fichier)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(sCode, "LOGO_CODE") + " AND " + outilSQL.construitConditionEgal(sCleExt, "LOGO_CLEEXT"));
            return premierEnregistrementExist(out BRIDATOEnrLogo logo) && getBlobToFile(logo.idId, "LOGO_BLOB", fichier);
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLogo);
        }
    }
}
