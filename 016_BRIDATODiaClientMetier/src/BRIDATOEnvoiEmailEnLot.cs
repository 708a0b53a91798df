using System;
using System.IO;
using System.Linq;
using System.Threading;
using BRIDATO.Log;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Envoi en lot des e-mails enregistrés (.eml) dans un répertoire, pour ne pas dépasser le
    /// débit du serveur SMTP : à chaque intervalle (3 minutes par défaut), au plus
    /// nbMailsParEnvoi e-mails sont envoyés puis supprimés ; un e-mail en échec est renommé
    /// (.eml.erreur) et n'est plus repris.
    /// </summary>
    public class BRIDATOEnvoiEmailEnLot
    {
        private readonly BRIDATOConfigurationSMTP configuration;
        private Timer minuterie;
        private string repertoire;
        private int nbMailsParEnvoi;
        private volatile bool arretDemande;
        private int envoiEnCours;

        public TimeSpan IntervalleEnvoi { get; set; } = TimeSpan.FromMinutes(3);

        public BRIDATOEnvoiEmailEnLot(BRIDATOConfigurationSMTP configuration)
        {
            this.configuration = configuration;
        }

        /// <summary>Commence à envoyer les e-mails du répertoire ; faux s'il n'existe pas.</summary>
        public bool DemarrerEnvoiEnLot(string repertoire, int nbMailsParEnvoi)
        {
            if (!Directory.Exists(repertoire) || nbMailsParEnvoi <= 0)
                return false;
            this.repertoire = repertoire;
            this.nbMailsParEnvoi = nbMailsParEnvoi;
            arretDemande = false;
            minuterie = new Timer(EnvoyerLot, null, TimeSpan.Zero, IntervalleEnvoi);
            return true;
        }

        /// <summary>Arrête l'envoi dès que le répertoire ne contient plus d'e-mail à envoyer.</summary>
        public void ArreterEnvoiEnLot()
        {
            arretDemande = true;
        }

        private void EnvoyerLot(object etat)
        {
            if (Interlocked.Exchange(ref envoiEnCours, 1) == 1) return;
            try
            {
                FileInfo[] emails = new DirectoryInfo(repertoire).GetFiles("*.eml").OrderBy(T => T.CreationTimeUtc).ToArray();
                if (emails.Length == 0)
                {
                    if (arretDemande) minuterie.Dispose();
                    return;
                }
                BRIDATOEnvoiEmail envoi = new BRIDATOEnvoiEmail(configuration.Serveur, configuration.Port, configuration.SSL, configuration.Utilisateur, configuration.MotDePasse);
                foreach (FileInfo email in emails.Take(nbMailsParEnvoi))
                {
                    try
                    {
                        envoi.SendEmailEML(email.FullName);
                        email.Delete();
                    }
                    catch (Exception ex)
                    {
                        BRIDATOLog.Log("Envoi en lot de l'e-mail " + email.Name + " impossible : " + ex.Message);
                        email.MoveTo(email.FullName + ".erreur");
                    }
                }
            }
            finally
            {
                Interlocked.Exchange(ref envoiEnCours, 0);
            }
        }
    }
}
