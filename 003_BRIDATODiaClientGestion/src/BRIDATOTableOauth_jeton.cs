using System;
using System.Linq;
using BRIDATO.DiaClient.Gestion.OAuth.Enums;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Jetons OAuth des services externes (OAUTH_JETON).
    /// </summary>
    internal class BRIDATOTableOauth_jeton : BRIDATOTable<BRIDATOEnrOauth_jeton>
    {
        public BRIDATOTableOauth_jeton(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableOauth_jeton(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrOauth_jeton);
        }

        internal BRIDATOEnrOauth_jeton RecupererJetonCollaborateur(string codeCollaborateur, BRIDATOEnumOrigineOauthJeton origine)
        {
            // Returns the first row read for this collaborator and origin, or null when none
            // exists.
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(codeCollaborateur, "COL_CODE") + " AND OJETON_I_ORIGINE=" + ((int)origine).ToString());
            return enregistrements.FirstOrDefault();
        }

        /// <summary>Supprime tous les jetons de ce service.</summary>
        internal bool SupprimerJetons(BRIDATOEnumOrigineOauthJeton origine)
        {
            // Removes the tokens of every collaborator. The origin is stored as its integer enum
            // value, so renumbering the enum would detach existing rows.
            return DeleteEnregistrements("OJETON_I_ORIGINE=" + ((int)origine).ToString());
        }
    }
}
