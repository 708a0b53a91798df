/*
 * Keeps one DocuSign OAuth token row per collaborator and hands out an access token that is still
 * valid. When the stored expiry has passed, it refreshes the token through the auth service.
 * Methods without a collaborator argument act on the connection's current collaborator and return
 * null, false or zero when there is none. Tokens are saved with an expiry 60 seconds earlier than
 * the lifetime DocuSign reports, so renewal happens shortly before the real end. A failed refresh
 * deletes the row, and the collaborator stays unauthenticated until the authorization flow runs
 * again.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.DocuSign.Modeles;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Metier.DocuSign
{
    public class BRIDATOMetierDocuSignToken : BRIDATOMetierDia
    {
        /// <summary>
        /// Token table reached through the inherited connection. Rows are looked up by collaborator
        /// code together with the DocuSign origin.
        /// </summary>
        private readonly BRIDATOTableOauth_jeton _tableOauthJeton;
        /// <summary>
        /// Used to refresh tokens and to build an API client for the user info call.
        /// </summary>
        private readonly BRIDATOMetierDocuSignAuth _serviceAuth;

        public BRIDATOMetierDocuSignToken(BRIDATOBddDiaClientCnx cnx, BRIDATOMetierDocuSignAuth serviceAuth) : base(cnx)
        {
            _tableOauthJeton = new BRIDATOTableOauth_jeton((BRIDATOBddCnx)cnxDia);
            _serviceAuth = serviceAuth ?? throw new ArgumentNullException(nameof(serviceAuth));
        }

        /// <summary>
        /// A null webUserId is stored as 0. For example, ExpiresIn 3600 gives an expiry 3540
        /// seconds from now. An ExpiresIn below 60, including a missing 0, stores an expiry already
        /// past, so the next read triggers a refresh.
        /// </summary>
        public BRIDATOEnrOauth_jeton StockerJetons(Modeles.DocusignToken token, string codeCollab, long idAdr, long? webUserId)
        {
            // Reuses the existing row of codeCollab so each collaborator keeps one
            // DocuSign token.
            BRIDATOEnrOauth_jeton enrJeton = RecupererJetonParCollaborateur(codeCollab) ?? new BRIDATOEnrOauth_jeton();
            enrJeton.sCol = codeCollab;
            enrJeton.idAdr = idAdr;
            enrJeton.sAcces = token.AccessToken;
            enrJeton.idWuser = webUserId.GetValueOrDefault();
            enrJeton.sRenouvellement = token.RefreshToken;
            enrJeton.timestpExpiration = DateTime.Now.AddSeconds(token.ExpiresIn - 60);
            enrJeton.iOrigine = (int)Gestion.OAuth.Enums.BRIDATOEnumOrigineOauthJeton.DocuSign;

            return ((BRIDATOTable<BRIDATOEnrOauth_jeton>)_tableOauthJeton).SauvegardeEnregistrement(enrJeton);
        }

        /// <summary>
        /// Returns null when no collaborator is attached to the connection.
        /// </summary>
        public BRIDATOEnrOauth_jeton RecupererJetonCollaborateur()
        {
            if (cnxDia.collabEnCours == null)
            {
                return null;
            }

            return _tableOauthJeton.RecupererJetonCollaborateur(
                cnxDia.collabEnCours.sCode,
                Gestion.OAuth.Enums.BRIDATOEnumOrigineOauthJeton.DocuSign);
        }

        public BRIDATOEnrOauth_jeton RecupererJetonParCollaborateur(string codeCollaborateur)
        {
            return _tableOauthJeton.RecupererJetonCollaborateur(
                codeCollaborateur,
                Gestion.OAuth.Enums.BRIDATOEnumOrigineOauthJeton.DocuSign);
        }

        public async System.Threading.Tasks.Task<string> RecupererAccessTokenValideAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
        {
            BRIDATOEnrOauth_jeton jeton = RecupererJetonCollaborateur();
            return await RecupererAccessTokenValideAsync(jeton, ct);
        }

        public async System.Threading.Tasks.Task<string> RecupererAccessTokenValideParCollaborateurAsync(string codeCollaborateur, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
        {
            BRIDATOEnrOauth_jeton jeton = RecupererJetonParCollaborateur(codeCollaborateur);
            return await RecupererAccessTokenValideAsync(jeton, ct);
        }

        /// <summary>
        /// Shared by both public overloads. No row gives null, and a row whose expiry is still
        /// ahead returns its stored token with no network call. An expired row with no refresh
        /// token gives null but is kept. Otherwise the token is refreshed, and the new access
        /// token, refresh token and expiry are written back to the same row.
        /// </summary>
        private async System.Threading.Tasks.Task<string> RecupererAccessTokenValideAsync(BRIDATOEnrOauth_jeton jeton, System.Threading.CancellationToken ct)
        {
            if (jeton == null)
            {
                return null;
            }

            if (jeton.timestpExpiration > DateTime.Now)
            {
                return jeton.sAcces;
            }

            if (string.IsNullOrEmpty(jeton.sRenouvellement))
            {
                return null;
            }

            // Any exception from the refresh call or from the save ends in the catch below, which
            // deletes the row.
            try
            {
                Modeles.DocusignToken token = await _serviceAuth.RafraichirJetonAsync(jeton.sRenouvellement, ct);

                jeton.sAcces = token.AccessToken;
                // The stored refresh token is replaced by the one in the reply. If the reply has
                // none, the next expiry ends with null.
                jeton.sRenouvellement = token.RefreshToken;
                jeton.timestpExpiration = DateTime.Now.AddSeconds(token.ExpiresIn - 60);

                ((BRIDATOTable<BRIDATOEnrOauth_jeton>)_tableOauthJeton).SauvegardeEnregistrement(jeton);

                return jeton.sAcces;
            }
            catch
            {
                // Refresh token revoque / expire : on purge le jeton obsolete pour permettre
                // une re-authentification propre.
                ((BRIDATOTable<BRIDATOEnrOauth_jeton>)_tableOauthJeton).DeleteEnregistrement(jeton);
                return null;
            }
        }

        /// <summary>
        /// Removes only the current collaborator's row; nothing is sent to DocuSign.
        /// </summary>
        public void SupprimerJeton()
        {
            BRIDATOEnrOauth_jeton jeton = RecupererJetonCollaborateur();
            if (jeton != null)
            {
                ((BRIDATOTable<BRIDATOEnrOauth_jeton>)_tableOauthJeton).DeleteEnregistrement(jeton);
            }
        }

        /// <summary>
        /// Only checks that an access token is stored. An expired one still counts here;
        /// EstJetonExpire is the check that looks at time.
        /// </summary>
        public bool EstAuthentifie()
        {
            BRIDATOEnrOauth_jeton jeton = RecupererJetonCollaborateur();
            return jeton != null && !string.IsNullOrEmpty(jeton.sAcces);
        }

        /// <summary>
        /// A missing row counts as expired, and so does an expiry exactly equal to now.
        /// </summary>
        public bool EstJetonExpire()
        {
            BRIDATOEnrOauth_jeton jeton = RecupererJetonCollaborateur();
            return jeton == null || jeton.timestpExpiration <= DateTime.Now;
        }

        /// <summary>
        /// Measures against the stored expiry, which already includes the 60 second margin.
        /// Fractions are truncated, so an expiry 90.7 seconds ahead gives 90.
        /// </summary>
        public int RecupererSecondesAvantExpiration()
        {
            BRIDATOEnrOauth_jeton jeton = RecupererJetonCollaborateur();
            if (jeton == null || jeton.timestpExpiration <= DateTime.Now)
            {
                return 0;
            }

            return (int)(jeton.timestpExpiration - DateTime.Now).TotalSeconds;
        }

        /// <summary>
        /// Getting the access token may first refresh or delete the row. If the user info call
        /// fails, the error is logged and the result still reports authenticated, with a null
        /// email.
        /// </summary>
        public async System.Threading.Tasks.Task<InfoAuthDocuSign> RecupererInfoAuthAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
        {
            string jetonAcces = await RecupererAccessTokenValideAsync(ct);

            if (string.IsNullOrEmpty(jetonAcces))
            {
                return InfoAuthDocuSign.NonAuthentifie;
            }

            string email = null;
            try
            {
                var (client, _) = await _serviceAuth.CreerClientApiAsync(jetonAcces);
                var info = await client.GetUserInfoAsync(jetonAcces);
                email = info?.Email;
            }
            catch (Exception ex)
            {
                // Best-effort : si l'appel UserInfo echoue, on renvoie quand meme
                // "authentifie=true" sans email.
                BRIDATOLog.Log("Erreur lors de la recuperation de l'email DocuSign: " + ex.Message);
            }

            // RecupererSecondesAvantExpiration reads the row again, so it sees any refresh saved
            // above.
            return new InfoAuthDocuSign(
                authentifie: true,
                email: email,
                secondesAvantExpiration: RecupererSecondesAvantExpiration());
        }
    }
}
