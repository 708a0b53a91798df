using BRIDATO.BaseSysteme.Gestion.Parametres.Modele;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie;
using Bridato.PaieExpert.WindowsService.Config;
using System;
using System.IO;
using System.Xml.Serialization;

namespace DaldaRa
{
    /// <summary>
    /// Enregistrement d'une instance du service de paie : son modèle dans la base de gestion, que le
    /// service relit à son démarrage, et son fichier param.config.
    /// </summary>
    public class DaldaRaMetier
    {
        /// <param name="ancienEnvironnement">environnement du modèle déjà enregistré (null en création)</param>
        /// <param name="bSauvegarderModele">enregistre aussi le modèle du service dans la base de gestion</param>
        /// <returns>le nom de l'instance et la ligne de commande du service</returns>
        public Tuple<string, string> SauvegarderConfiguration(string codeCollab, string motDePasse, BRIDATOPaieConfiguration cfg, string ancienEnvironnement, bool bSauvegarderModele)
        {
            if (bSauvegarderModele)
            {
                using (var cnx = new BRIDATOBddDiaClientCnx())
                {
                    if (!cnx.Connect(codeCollab, motDePasse, cfg.SrvDia, cfg.BaseDia))
                        throw new Exception("Erreur de connexion à la diabase :" + Environment.NewLine + cnx.err_DernierMsgErreur);

                    var metier = new BRIDATOMetierParamServiceBRIDATOPaie(cnx);
                    var modele = metier.RecupererModeleServiceBRIDATOPaieCalcul(ancienEnvironnement ?? cfg.Environnement)
                        ?? new BRIDATOModeleServiceBRIDATOPaieCalcul { Demarre = false.ToString() };
                    // "hote:7000" : le port d'écoute est le numéro de l'instance.
                    var serveur = cfg.ServeurService.Split(':');
                    modele.Environnement = cfg.Environnement;
                    modele.Nom = cfg.NomService;
                    modele.Serveur = serveur[0];
                    modele.Instance = serveur[1];
                    metier.SauvegarderModeleServiceBRIDATOPaieCalcul(modele, ancienEnvironnement);
                }
            }

            var repInstance = Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOPaieService"), cfg.NomService);
            Directory.CreateDirectory(repInstance);
            var fichier = Path.Combine(repInstance, "param.config");
            using (var sw = new StreamWriter(fichier))
                new XmlSerializer(typeof(BRIDATOPaieConfiguration)).Serialize(sw, cfg);

            return Tuple.Create(cfg.NomService, "-FILE=" + fichier);
        }
    }
}
