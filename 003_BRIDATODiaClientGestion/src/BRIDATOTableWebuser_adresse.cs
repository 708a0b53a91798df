using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Liaisons des utilisateurs web aux dossiers (WEBUSER_ADRESSE) avec leurs rôles
    /// (WUSER_BTM_TYPE).
    /// </summary>
    internal class BRIDATOTableWebuser_adresse : BRIDATOTable<BRIDATOEnrWebuser_adresse>
    {
        public BRIDATOTableWebuser_adresse(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWebuser_adresse(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWebuser_adresse);
        }

        /// <summary>Liaisons de l'utilisateur, rôles du dossier reportés sur l'utilisateur lié.</summary>
        internal BRIDATOEnrWebuser_adresse[] RecupererLiaisonsUtilisateur(long idWuser)
        {
            return recupLiaisons("WEBUSER_ADRESSE.WUSER_ID=" + idWuser.ToString());
        }

        /// <summary>Liaisons de l'utilisateur de cet email.</summary>
        internal BRIDATOEnrWebuser_adresse[] RecupererLiaisonsUtilisateur(string sEmail)
        {
            return recupLiaisons("WEBUSER_ISUITE.WUSER_EMAIL=" + outilSQL.Quote(sEmail));
        }

        /// <summary>Liaison de l'utilisateur au dossier, null s'il n'y en a pas.</summary>
        internal BRIDATOEnrWebuser_adresse RecupererLiaisonUtilisateur(BRIDATOEnrWebuser_isuite webuser, BRIDATOEnrAdresse dossier)
        {
            return recupLiaisons("WEBUSER_ADRESSE.WUSER_ID=" + webuser.idId.ToString() + " AND WEBUSER_ADRESSE.ADR_ID=" + dossier.idId.ToString()).FirstOrDefault();
        }

        /// <summary>Liaison au dossier de l'utilisateur de cet email, null s'il n'y en a pas.</summary>
        internal BRIDATOEnrWebuser_adresse RecupererLiaisonUtilisateur(long idAdr, string sEmail)
        {
            return recupLiaisons("WEBUSER_ADRESSE.ADR_ID=" + idAdr.ToString() + " AND WEBUSER_ISUITE.WUSER_EMAIL=" + outilSQL.Quote(sEmail)).FirstOrDefault();
        }

        /// <summary>Liaisons répondant au filtre.</summary>
        internal BRIDATOEnrWebuser_adresse[] RecupererLiaisonsUtilisateurs(BRIDATOFiltreWebuser_adresse filtre)
        {
            return recupLiaisons(filtre.getConditionSQL(cnx));
        }

        /// <summary>Liaisons au dossier.</summary>
        internal BRIDATOEnrWebuser_adresse[] RecupererLiaisonsUtilisateurs(BRIDATOEnrAdresse dossier)
        {
            return recupLiaisons("WEBUSER_ADRESSE.ADR_ID=" + dossier.idId.ToString());
        }

        /// <summary>Liaisons au dossier des utilisateurs de ces emails.</summary>
        internal BRIDATOEnrWebuser_adresse[] RecupererLiaisonsUtilisateurs(long idAdr, IEnumerable<string> emails)
        {
            return RecupererLiaisonsUtilisateurs(new[] { idAdr }, emails.ToArray());
        }

        /// <summary>Liaisons à ces dossiers des utilisateurs de ces emails.</summary>
        internal BRIDATOEnrWebuser_adresse[] RecupererLiaisonsUtilisateurs(long[] idsAdr, string[] emails)
        {
            if (idsAdr.Length == 0 || emails.Length == 0)
                return new BRIDATOEnrWebuser_adresse[0];
            return recupLiaisons(outilSQL.construitConditionIn(idsAdr, "WEBUSER_ADRESSE.ADR_ID") + " AND " + outilSQL.construitConditionIn(emails, "WEBUSER_ISUITE.WUSER_EMAIL"));
        }

        /// <summary>Nombre d'utilisateurs du dossier par rôle.</summary>
        internal Dictionary<BRIDATOEnrWebuser_adresse.EnumWuserType, int> RecupererNombreUtilisateurs(BRIDATOEnrAdresse dossier)
        {
            BRIDATOEnrWebuser_adresse[] liaisons = RecupererLiaisonsUtilisateurs(dossier);
            return Enum.GetValues(typeof(BRIDATOEnrWebuser_adresse.EnumWuserType)).Cast<BRIDATOEnrWebuser_adresse.EnumWuserType>().Where(T => T != 0).Distinct()
                .ToDictionary(T => T, T => liaisons.Count(L => L.isOptionWuserType(T)));
        }

        /// <summary>
        /// Vrai si l'utilisateur de cet email est lié à un dossier ; idAdr est le dossier de sa
        /// dernière connexion (WEBUSER_ISUITE.ADR_ID) s'il y est lié et si bDernierDossier, sinon
        /// celui de sa première liaison.
        /// </summary>
        internal bool isUtilisateurValide(string sEmail, out BRIDATOEnrWebuser_isuite webuser, out long idAdr, bool bDernierDossier)
        {
            BRIDATOEnrWebuser_adresse[] liaisons = RecupererLiaisonsUtilisateur(sEmail).Where(T => T.oWebuser_isuite != null).ToArray();
            BRIDATOEnrWebuser_adresse liaison = (bDernierDossier ? liaisons.FirstOrDefault(T => T.idAdr == T.oWebuser_isuite.idAdr) : null) ?? liaisons.FirstOrDefault();
            webuser = liaison?.oWebuser_isuite;
            idAdr = liaison?.idAdr ?? 0;
            return liaison != null;
        }

        /// <summary>True si l'utilisateur est lié à plusieurs dossiers.</summary>
        internal bool isMultiDossier(BRIDATOEnrWebuser_isuite webuser)
        {
            return SQLCompte("WEBUSER_ADRESSE.WUSER_ID=" + webuser.idId.ToString()) > 1;
        }

        private BRIDATOEnrWebuser_adresse[] recupLiaisons(string condition)
        {
            SQLSelectEnregistrements(condition);
            foreach (BRIDATOEnrWebuser_adresse liaison in enregistrements.Where(T => T.oWebuser_isuite != null))
            {
                liaison.oWebuser_isuite.Roles = Enum.GetValues(typeof(BRIDATOEnrWebuser_adresse.EnumWuserType)).Cast<BRIDATOEnrWebuser_adresse.EnumWuserType>()
                    .Where(T => T != 0 && liaison.isOptionWuserType(T)).Aggregate(0, (roles, T) => roles | (int)T);
            }
            return enregistrements;
        }
    }
}
