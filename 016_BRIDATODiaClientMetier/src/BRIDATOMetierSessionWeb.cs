using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Sessions web iSuite (WEB_IDENTITY et ses variables WEB_IDENTITY_VARS) : jetons
    /// d'identification et variables de session.
    /// </summary>
    public class BRIDATOMetierSessionWeb : BRIDATOMetierDia
    {
        public BRIDATOMetierSessionWeb(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        /// <summary>
        /// Ouvre une session pour un collaborateur, un dossier ou un utilisateur web, avec ces
        /// variables ; rend l'identifiant (UUID) de la session.
        /// </summary>
        public string GenererJetonIdentification(object destinataire, Dictionary<string, string> variables)
        {
            return new BRIDATOTableWeb_identity(cnxDia).GenererJetonIdentification(destinataire, BRIDATOEnumModeJeton.Session, variables).sUuid;
        }

        /// <summary>Session de cet identifiant, null si elle n'existe pas.</summary>
        public BRIDATOEnrWeb_identity getIdentityFromUUID(string uuid)
        {
            return new BRIDATOTableWeb_identity(cnxDia).RecupererJeton(uuid);
        }

        /// <summary>Ferme la session de cet identifiant (le jeton et ses variables).</summary>
        public void SupprimerJetonsIdentification(string uuid)
        {
            BRIDATOTableWeb_identity table = new BRIDATOTableWeb_identity(cnxDia);
            BRIDATOEnrWeb_identity identity = table.RecupererJeton(uuid);
            if (identity == null) return;
            new BRIDATOTableWeb_identity_vars(cnxDia).DeleteEnregistrements("WID_ID=" + identity.idId.ToString());
            table.DeleteEnregistrement(identity);
        }

        public void creerVariablesSessionCollab(BRIDATOEnrWeb_identity identity, Dictionary<string, string> variables, BRIDATOEnrCollab collab)
        {
            creerVariablesSession(identity, variables, "COL_CODE", collab.sCode);
        }

        public void creerVariablesSessionDossier(BRIDATOEnrWeb_identity identity, Dictionary<string, string> variables, BRIDATOEnrAdresse dossier)
        {
            creerVariablesSession(identity, variables, "ADR_ID", dossier.idId.ToString());
        }

        public void creerVariablesSessionUser(BRIDATOEnrWeb_identity identity, Dictionary<string, string> variables, BRIDATOEnrWebuser_isuite webuser)
        {
            creerVariablesSession(identity, variables, "WUSER_ID", webuser.idId.ToString());
        }

        /// <summary>Enregistre les variables de la session avec l'identité (clé, valeur) à qui elle appartient.</summary>
        private void creerVariablesSession(BRIDATOEnrWeb_identity identity, Dictionary<string, string> variables, string sCle, string sValeur)
        {
            Dictionary<string, string> aSauvegarder = new Dictionary<string, string>(variables);
            aSauvegarder[sCle] = sValeur;
            new BRIDATOTableWeb_identity_vars(cnxDia).SauvegarderVariables(identity.idId, aSauvegarder);
        }
    }
}
