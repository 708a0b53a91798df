using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Option web affectée à un utilisateur sur un dossier, par sa liaison au dossier
    /// (WEBUSER_AFFECTATION).
    /// </summary>
    [BRIDATOAttributTableBdd("WEBUSER_AFFECTATION", false)]
    public class BRIDATOEnrWebuser_affectation : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("WUAFF_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd("WUSER_ADRESSE_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private long private_idWuserAdresse = 0;
        [BRIDATOAttributRubriqueBdd("WUAFF_I_OPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private int private_iOption = 0;

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableWebuser_affectation);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public long idWuserAdresse { get { return private_idWuserAdresse; } set { if (value != private_idWuserAdresse) { private_idWuserAdresse = value; AjouteHistoriqueModification("private_idWuserAdresse"); } } }
        public int iOption { get { return private_iOption; } set { if (value != private_iOption) { private_iOption = value; AjouteHistoriqueModification("private_iOption"); } } }
    }

    internal class BRIDATOTableWebuser_affectation : BRIDATOTable<BRIDATOEnrWebuser_affectation>
    {
        public BRIDATOTableWebuser_affectation(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWebuser_affectation);
        }

        /// <summary>Options affectées à la liaison.</summary>
        internal BRIDATOEnrWebuser_affectation[] RecupererAffectations(BRIDATOEnrWebuser_adresse liaison)
        {
            // Builds an IN list holding only the link's id. A null liaison throws before any query
            // runs.
            SQLSelectEnregistrements(outilSQL.construitConditionIn(new[] { liaison.id }, "WUSER_ADRESSE_ID"));
            return enregistrements;
        }

        /// <summary>Retire toutes les options de la liaison.</summary>
        internal void SupprimerAffectations(BRIDATOEnrWebuser_adresse liaison)
        {
            // Deletes every option row of the link, with no option filter.
            DeleteEnregistrements(outilSQL.construitConditionIn(new[] { liaison.id }, "WUSER_ADRESSE_ID"));
        }

        /// <summary>Retire ces options de la liaison.</summary>
        internal void SupprimerAffectations(BRIDATOEnrWebuser_adresse liaison, int[] options)
        {
            // With no options to remove, it returns before any delete. An empty array never
            // reaches the IN builder and never turns into the all-options delete above.
            if (options == null || options.Length == 0) return;
            // The two conditions are joined with AND. Example: options {3, 7} remove only this
            // link's rows whose WUAFF_I_OPTION is 3 or 7. The options are widened to long for the
            // IN builder.
            DeleteEnregistrements(outilSQL.construitConditionIn(new[] { liaison.id }, "WUSER_ADRESSE_ID") + " AND "
                + outilSQL.construitConditionIn(options.Select(T => (long)T).ToArray(), "WUAFF_I_OPTION"));
        }

        internal BRIDATOEnrWebuser_affectation[] SauvegarderAffectations(BRIDATOEnrWebuser_affectation[] affectations)
        {
            return SauvegardeEnregistrements(affectations);
        }
    }
}
