using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.EspaceClient.Enum;
using BRIDATO.Log;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.EspaceClient
{
    /// <summary>
    /// Erreur inattendue remontée à l'éditeur.
    /// </summary>
    public class BRIDATOModelErreurInattendue
    {
        /// <summary>
        /// Newtonsoft sends enums as their numbers (0, 1, 2) by default, so these values must not
        /// be renumbered.
        /// </summary>
        public enum BRIDATOEnumTypeAlerte
        {
            INFORMATION = 0,
            AVERTISSEMENT = 1,
            ERREUR = 2
        }

        public BRIDATOEnumTypeAlerte TypeAlerte { get; set; }
        public BRIDATOEnumProgramme Programme { get; set; }
        public string Version { get; set; }
        public string NomCabinet { get; set; }
        public string Origine { get; set; }
        public string CodeDossier { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Envoie une erreur inattendue (JSON, POST) à l'adresse donnée. L'envoi ne doit pas masquer
    /// l'erreur qu'il signale : un échec d'envoi est seulement journalisé.
    /// </summary>
    public class BRIDATOErreurInattendue
    {
        private readonly string _url;

        public BRIDATOErreurInattendue(string url)
        {
            _url = url;
        }

        /// <summary>
        /// Never throws for a failed send. A non-success HTTP status goes through
        /// EnsureSuccessStatusCode and is logged like a network error.
        /// </summary>
        public async Task EnvoyerErreurInattendue(BRIDATOModelErreurInattendue erreur)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (StringContent contenu = new StringContent(JsonConvert.SerializeObject(erreur), Encoding.UTF8, "application/json"))
                {
                    (await client.PostAsync(_url, contenu)).EnsureSuccessStatusCode();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The error being reported is not retried or queued.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.METIER, BRIDATOEnumLogClasse.DIA, "BRIDATOErreurInattendue - Envoi impossible : " + ex.Message);
            }
        }
    }
}
