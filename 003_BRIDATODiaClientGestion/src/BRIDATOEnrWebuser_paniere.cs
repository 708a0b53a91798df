using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Type de panier iDépôt autorisé à un utilisateur web sur un dossier, par sa liaison au
    /// dossier (WEBUSER_PANIERE), comme WEBUSER_ARBOGED pour les plans de classement.
    /// </summary>
    [BRIDATOAttributTableBdd("WEBUSER_PANIERE", false)]
    public class BRIDATOEnrWebuser_paniere : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("WUSER_PANIERE_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd("WUSER_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idWuser = 0;
        [BRIDATOAttributRubriqueBdd("WUSER_ADRESSE_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idWuserAdresse = 0;
        [BRIDATOAttributRubriqueBdd("TIDEPOT_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idTidepot = 0;

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableWebuser_paniere);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public long idWuser { get { return private_idWuser; } set { if (value != private_idWuser) { private_idWuser = value; AjouteHistoriqueModification("private_idWuser"); } } }
        public long idWuserAdresse { get { return private_idWuserAdresse; } set { if (value != private_idWuserAdresse) { private_idWuserAdresse = value; AjouteHistoriqueModification("private_idWuserAdresse"); } } }
        public long idTidepot { get { return private_idTidepot; } set { if (value != private_idTidepot) { private_idTidepot = value; AjouteHistoriqueModification("private_idTidepot"); } } }
    }

    internal class BRIDATOTableWebuser_paniere : BRIDATOTable<BRIDATOEnrWebuser_paniere>
    {
        public BRIDATOTableWebuser_paniere(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWebuser_paniere);
        }

        /// <summary>Types de paniers autorisés à l'utilisateur web (toutes liaisons).</summary>
        internal BRIDATOEnrWebuser_paniere[] Recuperer(long idWuser)
        {
            // Filters on WUSER_ID alone, so the result spans every dossier the user is linked to.
            SQLSelectEnregistrements(outilSQL.construitConditionIn(new[] { idWuser }, "WUSER_ID"));
            return enregistrements;
        }

        /// <summary>
        /// Autorise à la liaison les types de paniers qu'elle n'a pas encore ; rend les types
        /// autorisés de la liaison.
        /// </summary>
        internal BRIDATOEnrWebuser_paniere[] Ajouter(BRIDATOEnrWebuser_adresse liaison, long[] idTypes)
        {
            // Types already granted are read first so no duplicate row is inserted. Existing {3}
            // and input {3, 5, 5} insert only 5, because Distinct also drops repeats in the input.
            HashSet<long> existants = new HashSet<long>(RecupererLiaison(liaison).Select(T => T.idTidepot));
            BRIDATOEnrWebuser_paniere[] nouveaux = idTypes.Distinct().Where(T => !existants.Contains(T))
                .Select(T => new BRIDATOEnrWebuser_paniere { idWuser = liaison.oWebuser_isuite?.idId ?? 0, idWuserAdresse = liaison.id, idTidepot = T }).ToArray();
            if (nouveaux.Length > 0)
                SauvegardeEnregistrements(nouveaux);
            // Reads the rows again after the save so the result holds both older and new rows of
            // the liaison.
            return RecupererLiaison(liaison);
        }

        internal void Supprimer(BRIDATOEnrWebuser_adresse liaison, long[] idTypes)
        {
            // An empty list deletes nothing and sends no query.
            if (idTypes.Length == 0) return;
            // Both conditions apply together, so only these types of this one liaison are removed.
            DeleteEnregistrements(outilSQL.construitConditionIn(new[] { liaison.id }, "WUSER_ADRESSE_ID") + " AND " + outilSQL.construitConditionIn(idTypes, "TIDEPOT_ID"));
        }

        /// <summary>Utilisateurs limités à certains types de paniers sur le dossier.</summary>
        internal long[] RecupererUtilisateursAvecLimitations(BRIDATOEnrAdresse adresse)
        {
            // The subquery takes every liaison of the dossier. A user has one row per allowed
            // type, hence Distinct on the user id.
            SQLSelectEnregistrements("WUSER_ADRESSE_ID IN (SELECT WUSER_ADRESSE_ID FROM webuser_adresse WHERE ADR_ID=" + adresse.idId.ToString() + ")");
            return enregistrements.Select(T => T.idWuser).Distinct().ToArray();
        }

        /// <summary>Retire toutes les limitations de la liaison.</summary>
        internal void SupprimerLimitationsUtilisateur(BRIDATOEnrWebuser_adresse liaison)
        {
            // Removes every type row of the liaison, whatever the type.
            DeleteEnregistrements(outilSQL.construitConditionIn(new[] { liaison.id }, "WUSER_ADRESSE_ID"));
        }

        private BRIDATOEnrWebuser_paniere[] RecupererLiaison(BRIDATOEnrWebuser_adresse liaison)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionIn(new[] { liaison.id }, "WUSER_ADRESSE_ID"));
            return enregistrements;
        }
    }
}
