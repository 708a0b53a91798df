using System;
using BRIDATO.DiaClient.Gestion.OAuth.Enums;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion.OAuth
{
    /// <summary>
    /// Identifiants client OAuth des services externes (OAUTH_PROFIL).
    /// </summary>
    internal class BRIDATOTableOauth_profil : BRIDATOTable<BRIDATOEnrOauth_profil>
    {
        /// <summary>
        /// The public constructor always reads the live table; the internal one can target the
        /// archive table.
        /// </summary>
        public BRIDATOTableOauth_profil(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableOauth_profil(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrOauth_profil);
        }

        /// <summary>
        /// Returns every profile of the type, which may be several or an empty array. The type is
        /// written as its integer value.
        /// </summary>
        internal BRIDATOEnrOauth_profil[] RecupererProfils(BRIDATOEnumTypeOauthProfil type)
        {
            SQLSelectEnregistrements("OPROFIL_I_TYPE=" + ((int)type).ToString());
            return enregistrements;
        }
    }
}
