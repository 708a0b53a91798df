using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Identités web (WEB_IDENTITY).
    /// </summary>
    internal class BRIDATOTableWeb_identity : BRIDATOTable<BRIDATOEnrWeb_identity>
    {
        public BRIDATOTableWeb_identity(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWeb_identity(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_identity);
        }

        /// <summary>Jeton de session de l'utilisateur web sur son dossier (idAdr).</summary>
        internal BRIDATOEnrWeb_identity GenererJetonIdentification(BRIDATOEnrWebuser_isuite webuser)
        {
            // Always Session mode with no extra data. The identity comes from the web user's id
            // and dossier id.
            return GenererJetonIdentification(webuser, BRIDATOEnumModeJeton.Session, null);
        }

        /// <summary>
        /// Crée un jeton pour un collaborateur, un dossier ou un utilisateur web ; ses variables
        /// (WEB_IDENTITY_VARS) donnent l'identité (COL_CODE, ADR_ID, WUSER_ID), son EMAIL, le mode
        /// du jeton (MODE_JETON) et les données passées.
        /// </summary>
        internal BRIDATOEnrWeb_identity GenererJetonIdentification(object destinataire, BRIDATOEnumModeJeton mode, Dictionary<string, string> donnees)
        {
            BRIDATOEnumTypeConnexion type;
            // Identity variables come first, then MODE_JETON, then the caller's data. A caller key
            // with the same name, such as EMAIL or MODE_JETON, overwrites them.
            Dictionary<string, string> variables = VariablesIdentite(destinataire, out type);
            variables["MODE_JETON"] = mode.ToString();
            if (donnees != null)
                foreach (KeyValuePair<string, string> donnee in donnees)
                    variables[donnee.Key] = donnee.Value;

            // Server time keeps tokens from different machines consistently dated. WID_DATE is
            // stored as ddMMyyyy text, which SupprimerSessionsAnterieures parses back with
            // '%d%m%Y'.
            DateTime maintenant = cnx.getDateHeureServer();
            // The identity row is saved before its variables, because they are stored under its
            // id.
            BRIDATOEnrWeb_identity identity = SauvegardeEnregistrement(new BRIDATOEnrWeb_identity
            {
                iMode = (int)type,
                sUuid = Guid.NewGuid().ToString(),
                dDate = maintenant.ToString("ddMMyyyy"),
                hHeure = BRIDATODate.DateTimeVersDateChaine(maintenant, BRIDATODate.Format.HHMM)
            });
            new BRIDATOTableWeb_identity_vars(cnx).SauvegarderVariables(identity.idId, variables);
            // Items holds the full set: identity, MODE_JETON and caller data.
            identity.Items = variables;
            return identity;
        }

        /// <summary>Dernier jeton de confirmation de liaison de comptes de l'identité, null s'il n'y en a pas.</summary>
        internal BRIDATOEnrWeb_identity RecupererJetonLiaison(object destinataire)
        {
            BRIDATOEnumTypeConnexion type;
            // This relies on the dictionary yielding first the key added first: COL_CODE, ADR_ID
            // or WUSER_ID. That is the key the token is searched on.
            KeyValuePair<string, string> cle = VariablesIdentite(destinataire, out type).First();
            // Self-join on WEB_IDENTITY_VARS. A matches the identity key and B the confirmation
            // mode, both on the same WID_ID. The highest WID_ID is taken as the latest.
            SQLSelectEnregistrements("WID_ID IN (SELECT A.WID_ID FROM WEB_IDENTITY_VARS A JOIN WEB_IDENTITY_VARS B ON B.WID_ID=A.WID_ID"
                + " WHERE A.WIDV_NOM=" + outilSQL.Quote(cle.Key) + " AND A.WIDV_VALEUR=" + outilSQL.Quote(cle.Value)
                + " AND B.WIDV_NOM='MODE_JETON' AND B.WIDV_VALEUR=" + outilSQL.Quote(BRIDATOEnumModeJeton.CONFIRMATION_LIAISON_COMPTE.ToString()) + ")", "WID_ID DESC", "LIMIT 1");
            return premierEnregistrementExist() ? enregistrements[0] : null;
        }

        /// <summary>
        /// Supprime les sessions (jetons sans mode ou de mode Session) créées avant ce jour
        /// (WID_DATE JJMMSSAA), avec leurs variables ; les liens envoyés par e-mail sont gardés.
        /// </summary>
        internal int SupprimerSessionsAnterieures(DateTime jour)
        {
            // The date is parsed before comparing, so the order is by real date rather than by
            // ddMMyyyy text. The comparison is strict, so tokens of that day are kept. NOT IN
            // drops any token whose MODE_JETON is not Session.
            SQLSelectEnregistrements("STR_TO_DATE(WID_DATE, '%d%m%Y')<" + outilSQL.Quote(jour.ToString("yyyy-MM-dd")) + " AND WID_ID NOT IN (SELECT WID_ID FROM WEB_IDENTITY_VARS WHERE WIDV_NOM='MODE_JETON' AND WIDV_VALEUR<>"
                + outilSQL.Quote(BRIDATOEnumModeJeton.Session.ToString()) + ")");
            BRIDATOEnrWeb_identity[] sessions = enregistrements;
            // With nothing to delete, no IN condition is built from an empty list.
            if (sessions.Length == 0) return 0;
            long[] ids = sessions.Select(T => T.idId).ToArray();
            // Variables are deleted before the identities they belong to.
            new BRIDATOTableWeb_identity_vars(cnx).DeleteEnregistrements(outilSQL.construitConditionIn(ids, "WID_ID"));
            DeleteEnregistrements(outilSQL.construitConditionIn(ids, "WID_ID"));
            // The count is the number selected, not a figure reported by the deletions.
            return sessions.Length;
        }

        /// <summary>Jeton de cet identifiant, null s'il n'existe pas.</summary>
        internal BRIDATOEnrWeb_identity RecupererJeton(string sUuid)
        {
            // The identifier is quoted into the condition. Returns null when no token has it.
            SQLSelectEnregistrements("WID_UUID=" + outilSQL.Quote(sUuid));
            return premierEnregistrementExist() ? enregistrements[0] : null;
        }

        private static Dictionary<string, string> VariablesIdentite(object destinataire, out BRIDATOEnumTypeConnexion type)
        {
            // The first key of each dictionary is its identity key, which RecupererJetonLiaison
            // depends on. EMAIL may be null.
            if (destinataire is BRIDATOEnrCollab collab)
            {
                type = BRIDATOEnumTypeConnexion.Collaborateur;
                return new Dictionary<string, string> { { "COL_CODE", collab.sCode }, { "EMAIL", collab.sEmail } };
            }
            if (destinataire is BRIDATOEnrAdresse dossier)
            {
                type = BRIDATOEnumTypeConnexion.Client;
                return new Dictionary<string, string> { { "ADR_ID", dossier.idId.ToString() }, { "EMAIL", dossier.sEmail } };
            }
            if (destinataire is BRIDATOEnrWebuser_isuite webuser)
            {
                type = BRIDATOEnumTypeConnexion.Utilisateur;
                return new Dictionary<string, string> { { "WUSER_ID", webuser.idId.ToString() }, { "ADR_ID", webuser.idAdr.ToString() }, { "EMAIL", webuser.sEmail } };
            }
            // Any other type, null included, throws.
            throw new BRIDATOException("Le jeton doit être celui d'un collaborateur, d'un dossier ou d'un utilisateur web");
        }
    }
}
