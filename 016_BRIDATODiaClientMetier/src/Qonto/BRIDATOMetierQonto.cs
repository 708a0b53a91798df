using System;
using System.Text.Json;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Qonto.Modeles;

namespace BRIDATO.DiaClient.Metier.Qonto
{
    /// <summary>
    /// Base des métiers Qonto : environnement (bac à sable ou production), configuration des APIs du
    /// cabinet mémorisée dans les paramètres web (QONTO / CONFIGURATION_APIS), jetons OAuth et URLs
    /// du portail iSuite.
    /// </summary>
    public class BRIDATOMetierQonto : BRIDATOMetierDia
    {
        /// <summary>
        /// Scopes OAuth demandés à Qonto, séparés par des espaces. Une configuration enregistrée
        /// avec d'autres scopes est régénérée.
        /// </summary>
        public static string ListeOAuthScopes => "offline_access organization.read payment.write";

        private BRIDATOTableOauth_jeton _tableOauthJeton;
        private ParametreConfigurationAPIs _configurationApis;
        private bool _configurationApisLue;

        public BRIDATOMetierQonto(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
        }

        /// <summary>Mode bac à sable de Qonto (paramètre web QONTO / MODE_BAC_A_SABLE).</summary>
        protected bool ModeBacASable => cnxDia.parametresWeb.getParamBool("QONTO", "MODE_BAC_A_SABLE");

        internal BRIDATOTableOauth_jeton TableOauthJeton => _tableOauthJeton ?? (_tableOauthJeton = new BRIDATOTableOauth_jeton(cnxDia));

        /// <summary>URL du portail iSuite du cabinet.</summary>
        protected string UrlPortailISuite => cnxDia.Url;

        /// <summary>URL de retour de l'autorisation OAuth Qonto, sur le portail iSuite.</summary>
        protected string UrlRetour => UrlPortailISuite + "/Qonto/RetourAutorisation";

        /// <summary>
        /// Configuration des APIs du cabinet, lue une fois des paramètres web ; null tant qu'aucune
        /// clé n'a été générée (ou après sa suppression).
        /// </summary>
        protected ParametreConfigurationAPIs ConfigurationApis
        {
            get
            {
                if (!_configurationApisLue)
                {
                    string json = cnxDia.parametresWeb.getParamMemo("QONTO", "CONFIGURATION_APIS");
                    _configurationApis = string.IsNullOrWhiteSpace(json) ? null : JsonSerializer.Deserialize<ParametreConfigurationAPIs>(json);
                    _configurationApisLue = true;
                }
                return _configurationApis;
            }
            set
            {
                _configurationApis = value;
                _configurationApisLue = true;
            }
        }
    }
}
