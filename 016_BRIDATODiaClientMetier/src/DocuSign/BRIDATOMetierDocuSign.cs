/*
 * Builds the DocuSign entry point from the database connection. Client id and secret are read from
 * the DOCUSIGN parameter section and decrypted; the auth URL, scopes and relay proxy URL are read
 * as plain values, and all five are checked before use. The resulting instance gives one shared
 * HttpClient to the auth and document services. It hands the auth service to the token service,
 * which stores tokens through the same connection. CreerDepuisBdd runs those checks, while the
 * public constructor skips them.
 */
using BRIDATO.DiaClient.Gestion;
using System;
using BRIDATO.DiaClient.Metier.DocuSign.Modeles;
using BRIDATO.Util;
using BRIDATO.Log;
using System.Net.Http;
using System.Web;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using DocuSign.eSign.Api;
using DocuSign.eSign.Client;
using DocuSign.eSign.Client.Auth;
using DocuSign.eSign.Model;
using System.Threading;

namespace BRIDATO.DiaClient.Metier.DocuSign
{
    public class BRIDATOMetierDocuSign : BRIDATOMetierDocuSignBase
    {
        #region "Propriétés"

        public BRIDATOMetierDocuSignAuth ServiceAuth { get; }
        public BRIDATOMetierDocuSignDocument ServiceDoc { get; }
        public BRIDATOMetierDocuSignToken ServiceToken { get; }

        /// <summary>
        /// Redirect target for the OAuth return, built by appending a fixed path to the stored
        /// proxy URL as text. A trailing slash in the stored value would therefore give a doubled
        /// slash.
        /// </summary>
        public string UrlRelaisProxy
        {
            get { return Options.UrlRelaisProxy + "/DocuSign/RetourConnexion"; }
        }

        // HttpClient statique partage entre toutes les instances BRIDATOMetierDocuSign.
        private static readonly HttpClient _sharedHttpClient = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(30)
        };

        #endregion

        #region "Constructeur"

        /// <summary>
        /// Every instance passes the same static HttpClient to its base and to both services.
        /// Connections are pooled across instances, and the 30 second timeout applies to every
        /// token and document call made through them.
        /// </summary>
        public BRIDATOMetierDocuSign(DocuSignOptions options, BRIDATOBddDiaClientCnx cnxDia) : base(options, _sharedHttpClient)
        {
            if (cnxDia == null)
            {
                throw new ArgumentNullException("cnxDia");
            }

            // ServiceAuth must exist before ServiceToken is built, because the token service
            // refreshes through it and rejects null.
            ServiceAuth = new BRIDATOMetierDocuSignAuth(Options, this.HttpClient);
            ServiceDoc = new BRIDATOMetierDocuSignDocument(Options, this.HttpClient);
            ServiceToken = new BRIDATOMetierDocuSignToken(cnxDia, this.ServiceAuth);
        }

        #endregion

        #region "Methodes d'instantiation"

        public static BRIDATOMetierDocuSign CreerDepuisBdd(BRIDATOBddDiaClientCnx cnxDia)
        {
            if (cnxDia == null)
            {
                throw new ArgumentNullException("cnxDia");
            }

            // DocuSignOptions defaults Portees to "signature", but here the stored value always
            // overwrites it, and an empty value is rejected below. The default therefore never
            // survives this path.
            DocuSignOptions options = new DocuSignOptions
            {
                ClientId = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametres.getParam("DOCUSIGN", "ID_CLIENT", false), false),
                ClientSecret = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametres.getParam("DOCUSIGN", "SECRET_CLIENT", false), false),
                UrlBaseAuthentification = cnxDia.parametres.getParam("DOCUSIGN", "URL_AUTH", false),
                Portees = cnxDia.parametres.getParam("DOCUSIGN", "PORTEES", false),
                UrlRelaisProxy = ((Gestion.Parametres.BRIDATOCacheParametres)cnxDia.parametresWeb).getParam("OAUTH", "RCA_URL_PROXY", false)
            };

            // Validation explicite des parametres lus depuis la Table Param : sans ca, une valeur vide
            // ou un dechiffrement silencieux qui retourne "" produit des erreurs opaques plus loin
            // (URL mal formee, credentials nuls, etc.).
            ValiderOptions(options);

            return new BRIDATOMetierDocuSign(options, cnxDia);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws, so only one missing or bad key
        /// is reported per call.
        /// </summary>
        private static void ValiderOptions(DocuSignOptions options)
        {
            ValiderParamChiffre(options.ClientId, "ID_CLIENT");
            ValiderParamChiffre(options.ClientSecret, "SECRET_CLIENT");
            ValiderParamEnClair(options.UrlBaseAuthentification, "URL_AUTH");
            ValiderParamEnClair(options.Portees, "PORTEES");
            ValiderParamEnClair(options.UrlRelaisProxy, "RCA_URL_PROXY");
        }

        private static void ValiderParamChiffre(string valeur, string nomCle)
        {
            if (string.IsNullOrEmpty(valeur))
            {
                throw new InvalidOperationException("Parametre DOCUSIGN." + nomCle + " manquant ou vide dans la Table Param.");
            }

            // Le cache retourne "MDPERRONE" quand le dechiffrement echoue ; on l'intercepte pour un message clair.
            if (valeur == "MDPERRONE")
            {
                throw new InvalidOperationException("Parametre DOCUSIGN." + nomCle + " n'a pas pu etre dechiffre (valeur corrompue, vide, ou non chiffree en BDD). Verifier que la valeur stockee est bien chiffree via BRIDATOCrypte.");
            }
        }

        /// <summary>
        /// Plain parameters only need to be non-empty; their format is not checked, so a malformed
        /// URL passes here.
        /// </summary>
        private static void ValiderParamEnClair(string valeur, string nomCle)
        {
            if (string.IsNullOrEmpty(valeur))
            {
                throw new InvalidOperationException("Parametre DOCUSIGN." + nomCle + " manquant ou vide dans la Table Param.");
            }
        }

        #endregion
    }
}
