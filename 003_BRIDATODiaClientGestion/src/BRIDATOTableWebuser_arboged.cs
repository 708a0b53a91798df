using System;
using System.Collections.Generic;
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

        /// <summary>Utilisateurs limités à certains plans de classement sur le dossier.</summary>
        internal BRIDATOEnrWebuser_isuite[] recupUserIdAvecLimitation(BRIDATOEnrAdresse adresse)
        {
            SQLSelectEnregistrements("WEBUSER_ARBOGED.WUSER_ADRESSE_ID IN (SELECT WUSER_ADRESSE_ID FROM webuser_adresse WHERE ADR_ID=" + adresse.idId.ToString() + ")");
            return enregistrements.Where(T => T.oWebuser_isuite != null).GroupBy(T => T.oWebuser_isuite.idId).Select(T => T.First().oWebuser_isuite).ToArray();
        }

        /// <summary>Retire toutes les limitations de la liaison.</summary>
        internal void SupprimerLimitationsUtilisateur(BRIDATOEnrWebuser_adresse liaison)
        {
            DeleteEnregistrements(outilSQL.construitConditionIn(new[] { liaison.id }, "WUSER_ADRESSE_ID"));
        }

        /// <summary>Retire à la liaison ces plans de classement.</summary>
        internal void SupprimerLimitationsUtilisateur(long idLiaison, long[] idsArboged)
        {
            if (idsArboged.Length == 0) return;
            DeleteEnregistrements(outilSQL.construitConditionIn(new[] { idLiaison }, "WUSER_ADRESSE_ID") + " AND " + outilSQL.construitConditionIn(idsArboged, "ARBOGED_ID"));
        }

        /// <summary>Donne à la liaison cible les plans de classement de la liaison source (en plus des siens).</summary>
        internal void dupliquesecurite(BRIDATOEnrWebuser_adresse liaisonSource, BRIDATOEnrWebuser_adresse liaisonCible)
        {
            if (liaisonSource == null || liaisonCible == null) return;
            SQLSelectEnregistrements(outilSQL.construitConditionIn(new[] { liaisonCible.id }, "WUSER_ADRESSE_ID"));
            HashSet<long> existants = new HashSet<long>(enregistrements.Select(T => T.idArboged));
            SQLSelectEnregistrements(outilSQL.construitConditionIn(new[] { liaisonSource.id }, "WUSER_ADRESSE_ID"));
            BRIDATOEnrWebuser_arboged[] copies = enregistrements.Where(T => !existants.Contains(T.idArboged))
                .Select(T => new BRIDATOEnrWebuser_arboged { idArboged = T.idArboged, idWuserAdresse = liaisonCible.id, oWebuser_isuite = liaisonCible.oWebuser_isuite }).ToArray();
            if (copies.Length > 0)
                SauvegardeEnregistrements(copies);
        }
    }
}
