// Stand-in for BRIDATO.PaieExpert.Metier.BRIDATOMetierBddPaie of the payroll engine (vendor
// assembly): opens the payroll bases with the system account of the DiaClient connection: the
// file's paie_CODE on the payroll data server of the file's environment, c_superviseur_paie and
// c_paieacd on the common payroll server of the connection's environment (the DiaClient server
// when the environment names none). The file's base and the supervision base are created, and
// their missing tables added, from the schemas of stubs/PaieExpert/Schema the first time the
// process opens them.
using System;
using System.Collections.Concurrent;
using System.IO;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie;
using BRIDATO.SQL;
using MySqlConnector;

namespace BRIDATO.PaieExpert.Metier
{
    public class BRIDATOMetierBddPaie
    {
        /// <summary>
        /// Une base de paie n'a pas pu être créée ou mise à jour.
        /// </summary>
        public class MiseAjourException : Exception
        {
            public MiseAjourException(string message, Exception inner) : base(message, inner) { }
        }

        private static readonly ConcurrentDictionary<string, bool> basesAJour = new ConcurrentDictionary<string, bool>();

        protected readonly BRIDATOBddDiaClientCnx cnxDia;

        public BRIDATOMetierBddPaie(BRIDATOBddDiaClientCnx cnxDia)
        {
            this.cnxDia = cnxDia;
        }

        /// <summary>
        /// Connexion à la base de paie du dossier en cours (créée ou mise à jour au besoin).
        /// </summary>
        public BRIDATOBddMySQLCnx ConnecterBasePaie()
        {
            if (cnxDia.adresseEnCours == null)
                throw new Exception("Aucun dossier en cours");
            return Connecter(ServeurDonnees, BasesBridatoPaie.FournirNomBasePaie(cnxDia.adresseEnCours), "paie.sql");
        }

        /// <summary>
        /// Crée la base de paie du dossier en cours ou lui ajoute ses tables manquantes.
        /// </summary>
        public void MettreAJourBasePaie()
        {
            string nomBase = BasesBridatoPaie.FournirNomBasePaie(cnxDia.adresseEnCours ?? throw new Exception("Aucun dossier en cours"));
            basesAJour.TryRemove(ServeurDonnees + "/" + nomBase, out _);
            Connecter(ServeurDonnees, nomBase, "paie.sql").Dispose();
        }

        internal BRIDATOBddMySQLCnx ConnecterSuperviseur() => Connecter(ServeurCommun, BasesBridatoPaie.CSuperviseurPaie, "c_superviseur_paie.sql");

        internal BRIDATOBddMySQLCnx ConnecterCPaie() => Connecter(ServeurCommun, BasesBridatoPaie.CPaieBridato, null);

        /// <summary>Serveur commun de paie de l'environnement de la connexion.</summary>
        internal string ServeurCommun => Choisir(cnxDia.RecupererEnvironnementPaie(cnxDia.Environnement)?.sSrvcommunAcdpaie);

        /// <summary>Serveur de données de paie de l'environnement du dossier en cours.</summary>
        private string ServeurDonnees => Choisir(cnxDia.RecupererEnvironnementPaie(cnxDia.adresseEnCours)?.sSrvdataAcdpaie);

        private string Choisir(string serveur) => string.IsNullOrEmpty(serveur) ? cnxDia.Serveur : serveur;

        private BRIDATOBddMySQLCnx Connecter(string serveur, string nomBase, string schema)
        {
            var compte = cnxDia.RecupCompteSystem();
            if (schema != null && !basesAJour.ContainsKey(serveur + "/" + nomBase))
            {
                try
                {
                    var cnxServeur = new BRIDATOBddMySQLCnx();
                    cnxServeur.Connect(compte.user, compte.password, serveur, "", false);
                    using (cnxServeur)
                    using (var stream = typeof(BRIDATOMetierBddPaie).Assembly.GetManifestResourceStream(schema))
                    using (var lecteur = new StreamReader(stream))
                    using (var cmd = new MySqlCommand("CREATE DATABASE IF NOT EXISTS `" + nomBase + "`; USE `" + nomBase + "`;\n" + lecteur.ReadToEnd(), cnxServeur.mySQlCnx))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw new MiseAjourException($"Création ou mise à jour de la base {nomBase} impossible : {ex.Message}", ex);
                }
                basesAJour[serveur + "/" + nomBase] = true;
            }
            var cnx = new BRIDATOBddMySQLCnx();
            cnx.Connect(compte.user, compte.password, serveur, nomBase, false);
            return cnx;
        }
    }
}
