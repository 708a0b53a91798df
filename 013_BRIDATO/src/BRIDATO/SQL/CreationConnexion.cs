using System;
using System.IO;
using Bridato.UtilsDivers;
using BRIDATO.Log;
using MySqlConnector;
using System.Threading;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Opens Jet or MySQL connections and binds them to a context, creating or upgrading the schema
    /// when asked.
    /// </summary>
    public static class CreationConnexion
    {
        private const string ExtMdb = ".mdb";
        private const string ExtMajMdb = ".maj.mdb";
        /// <summary>
        /// Deleting the temporary file is tried 20 times, 250 apart, about 5 seconds in all.
        /// </summary>
        private const uint OpESNbEssais = 20;
        private const uint OpESIntervalle = 250;

        /// <summary>
        /// Crée la connexion à la base de donnée. 
        /// La base est mise à jour.
        /// </summary>
        /// <param name="ctx">Fait référence</param>
        /// <param name="bdd">bdd à ouvrir</param>
        /// <param name="motDePasse">mot de passe d'accès à la bdd</param>
        /// <param name="D_DsnIni">Fichier décrivant la base en cours d'utilisation</param>
        /// <param name="D_DsnSql">Fichier sql décrivant la base en cours d'utilisation</param>
        /// <param name="baseVide">Fichier de base vide si création</param>
        public static void CreerConnexionJet(ContexteDonnees ctx, string bdd, string motDePasse, string D_DsnIni, string D_DsnSql, string baseVide)
        {
            BRIDATOBddJetCnx cnx = new BRIDATOBddJetCnx();
            try
            {
                // Checked before the copy below, since the copy makes the file exist.
                bool creerBase = !File.Exists(bdd);

                string repertoire = Path.GetDirectoryName(bdd);

                BRIDATOLog.Log("Recherche du répertoire des BDD " + repertoire);
                if (!Directory.Exists(repertoire))
                {
                    throw new Exception(String.Format("Le répertoire \"{0}\" n'existe pas, ou n'est pas accessible.", repertoire));
                }

                // e.g. "C:\data\base.mdb" gives "C:\data\base.maj.mdb".
                string bddMaj = Path.Combine(repertoire, Path.GetFileNameWithoutExtension(bdd) + ExtMajMdb);

                BRIDATOLog.Log("Vérification de l'existence du fichier : " + bddMaj);
                // A leftover copy from an earlier update would make File.Copy fail, so it is
                // removed first.
                if (File.Exists(bddMaj))
                {
                    BRIDATOLog.Log("Suppression de la bdd : " + bddMaj);
                    File.Delete(bddMaj);
                }

                if (creerBase)
                {
                    BRIDATOLog.Log("Création de la base de données, base vide : " + baseVide + " BDD : " + bdd);
                    File.Copy(baseVide, bdd);
                }

                BRIDATOLog.Log("Connexion à la base : " + bdd);
                if (!cnx.Connect(bdd, motDePasse))
                {
                    cnx.Dispose();
                    cnx = null;

                    throw new System.Exception(String.Format("Echec de connexion à la base \"{0}\"", bdd));
                }

                BRIDATOLog.Log("Exécution des scripts");
                BRIDATODescriptionModele descrModele = new BRIDATODescriptionModele(cnx);

                // Cas de la nouvelle base de données
                if (creerBase)
                {
                    BRIDATOLog.Log("Création de la base, ini : " + D_DsnIni + " sql : " + D_DsnSql);

                    // Création de la structure de la Bdd du métier
                    descrModele.creerBDD(D_DsnIni, D_DsnSql);

                    BRIDATOLog.Log("Association de la connexion au contexte");
                    ctx.SetConnexion(cnx);
                }
                else
                {
                    BRIDATOLog.Log("Vérification si MAJ nécessaire");
                    // Procédure de MàJ de la bdd existante
                    if (!descrModele.isMajNecessaire(D_DsnIni))
                    {
                        BRIDATOLog.Log("Pas de MAJ requise mais association de la connexion au contexte");
                        ctx.SetConnexion(cnx);
                        return;
                    }

                    // The file is released and given 2 seconds before it is copied.
                    BRIDATOLog.Log("Libération de la connexion");
                    cnx.Deconnect();
                    Thread.Sleep(2000);

                    // The update runs on a copy, so a failure leaves the real base untouched.
                    try
                    {
                        BRIDATOLog.Log("Copie de la bdd : " + bdd + " pour une temporaire à MAJ : " + bddMaj);
                        File.Copy(bdd, bddMaj);

                        BRIDATOLog.Log("Connexion à la bdd temporaire : " + bddMaj + " pour MAJ");
                        if (!cnx.Connect(bddMaj, motDePasse))
                        {
                            cnx.Dispose();
                            cnx = null;

                            throw new System.Exception(String.Format("Echec de connexion à la base \"{0}\"", bddMaj));
                        }

                        BRIDATOLog.Log("Association du contexte à la base temporaire");
                        ctx.SetConnexion(cnx);

                        // Read before the structure update so the after-update scripts know the
                        // starting version.
                        int noVersion = cnx.RecupererVersionBase(false);

                        BRIDATOLog.Log("Exécution du script avant MAJ : ExecuterScriptDossierAvantMiseAJour()");
                        ctx.ExecuterScriptDossierAvantMiseAJour();

                        BRIDATOLog.Log("On crée la description du modèle et on MAJ la structure de la base ini : " + D_DsnIni + " et sql : " + D_DsnSql);
                        new BRIDATODescriptionModele(cnx).MiseAJourBDD(D_DsnIni, D_DsnSql);

                        BRIDATOLog.Log("On MAJ le contenu de la base en partant de notre version avant MAJ : " + noVersion);
                        ctx.ExecuterScriptDossierApresMiseAJour(noVersion);

                        BRIDATOLog.Log("Clear connexion");
                        // Unbound before reconnecting, otherwise SetConnexion below would throw.
                        ctx.ClearConnexion();

                        BRIDATOLog.Log("Déconnexion");
                        cnx.Deconnect();
                        Thread.Sleep(2000);

                        BRIDATOLog.Log("Copie de la bdd temporaire " + bddMaj + " vers la bdd courante " + bdd);
                        // The real base is overwritten only once every script has succeeded.
                        File.Copy(bddMaj, bdd, true);

                        BRIDATOLog.Log("Connexion à la bdd : " + bdd);
                        if (!cnx.Connect(bdd, motDePasse))
                        {
                            cnx.Dispose();
                            cnx = null;

                            throw new System.Exception(String.Format("Echec de connexion à la base migrée \"{0}\"", bdd));
                        }

                        BRIDATOLog.Log("On associe le contexte à la connexion");
                        ctx.SetConnexion(cnx);

                        BRIDATOLog.Log("Suppression de la bdd temporaire de MAJ : " + bddMaj);
                        BridatoFichier.Supprimer(bddMaj, OpESNbEssais, OpESIntervalle);
                    }
                    catch (Exception e)
                    {
                        // Closed so the temporary file can be deleted.
                        if (cnx != null)
                        {
                            BRIDATOLog.Log("Déconnexion cas d'erreur");
                            cnx.Deconnect();
                            Thread.Sleep(2000);
                        }

                        BRIDATOLog.Log("Recherche de la bdd temporaire : " + bddMaj);
                        if (File.Exists(bddMaj))
                        {
                            BRIDATOLog.Log("Suppression de la bdd temporaire " + bddMaj);
                            BridatoFichier.Supprimer(bddMaj, OpESNbEssais, OpESIntervalle);
                        }

                        // Only the message is kept; the outer catch adds the base name to it.
                        throw new Exception(e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                BRIDATOLog.Log("Déconnexion cas d'erreur");
                // Leaves the context free, so it can be bound again later.
                ctx.ClearConnexion();

                if (cnx != null)
                {
                    BRIDATOLog.Log("Libération en cas d'erreur");
                    cnx.Dispose();
                }

                throw new Exception(String.Format("Echec de connexion à la base de données \"{0}\" : {1}", bdd, e.Message));
            }
        }

        /// <summary>
        /// Crée la connexion à la base de donnée.
        /// La base est mise à jour.
        /// </summary>
        /// <param name="ctx">Fait référence</param>
        /// <param name="bdd">bdd à ouvrir</param>
        /// <param name="motDePasse">mot de passe d'accès à la bdd</param>
        /// <param name="repertoireIni">Répertoire contenant les fichiers Ini</param>
        /// <param name="baseVide">Fichier de base vide si création</param>
        public static void CreerConnexionJet(ContexteDonnees ctx, string bdd, string motDePasse, string repertoireIni, string baseVide)
        {
            // Paths are built from the ini folder; baseVide is a file name inside that folder.
            CreerConnexionJet(ctx, bdd, motDePasse, Path.Combine(repertoireIni, Constantes.D_DsnIni), Path.Combine(repertoireIni, Constantes.D_DsnSql), Path.Combine(repertoireIni, baseVide));
        }

        /// <summary>
        /// Crée la connexion à la base de donnée.
        /// La base n'est pas mise à jour.
        /// </summary>
        /// <param name="ctx">Fait référence</param>
        /// <param name="bdd">bdd à ouvrir</param>
        /// <param name="motDePasse">mot de passe d'accès à la bdd</param>
        public static void CreerConnexionJet(ContexteDonnees ctx, string bdd, string motDePasse = "")
        {
            BRIDATOBddJetCnx cnx = new BRIDATOBddJetCnx();

            try
            {
                // Opens the base as it stands, with no creation and no version check.
                if (!cnx.Connect(bdd, motDePasse))
                {
                    cnx.Dispose();
                    throw new System.Exception();
                }
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Erreur de connexion à la base de données \"{0}\" : {1}", bdd, e.Message));
            }

            ctx.SetConnexion(cnx);
        }

        /// <summary>
        /// Crée la connexion à la base de donnée MySQL.
        /// </summary>
        /// <param name="ctx">Fait référence</param>
        /// <param name="adresse">Adresse du serveur</param>
        /// <param name="nomShema">Nom du shema de base de données</param>
        /// <param name="utilisateur">Nom de l'utilisateur</param>
        /// <param name="motDePasse">Mot de passe d'accès à la base</param>
        public static void CreerConnexionMySql(ContexteDonnees ctx, string adresse, string nomShema, string utilisateur, string motDePasse)
        {
            BridatoBddMySqlConnexion cnx = new BridatoBddMySqlConnexion();
            // Turns on the connection's reconnect handling.
            cnx.bgereReconnection = true;

            try
            {
                if (!cnx.Connect(utilisateur, motDePasse, adresse, nomShema))
                {
                    cnx.Dispose();
                    throw new System.Exception();
                }
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Erreur de connexion à la base de données : {0}", e.Message));
            }

            ctx.SetConnexion(cnx);
        }

        /// <summary>
        /// Crée la connexion à la base de donnée.
        /// La base est crée ou mise à jour.
        /// </summary>
        /// <param name="ctx">Fait référence</param>
        /// <param name="adresse">Adresse du serveur MySQL</param>
        /// <param name="nomShema">Nom du shema de base de données</param>
        /// <param name="utilisateur">Nom de l'utilisateur</param>
        /// <param name="motDePasse">Mot de passe d'accès à la base</param>
        /// <param name="descriptionIni">Description de la base (fichier D_Dsn.ini)</param>
        /// <param name="structBaseSql">Répertoire du script de création de la base de données (fichier D_Dsn.sql)</param>
        public static void CreerConnexionMySql(ContexteDonnees ctx, string adresse, string nomShema, string utilisateur, string motDePasse, string descriptionIni, string structBaseSql)
        {
            BridatoBddMySqlConnexion cnx = new BridatoBddMySqlConnexion();
            cnx.bgereReconnection = true;

            try
            {
                bool creerShema = false;
                try
                {
                    // Any failure, including an error thrown by Connect, is taken to mean the
                    // schema is missing.
                    creerShema = !cnx.Connect(utilisateur, motDePasse, adresse, nomShema);
                }
                catch
                {
                    creerShema = true;
                }

                BRIDATODescriptionModele descrModele = new BRIDATODescriptionModele(cnx);

                // Cas de la nouvelle base de données
                if (creerShema)
                {
                    BRIDATOBddMySQLCnx.MySQLServeur serv = BRIDATOBddMySQLCnx.getIPPort(adresse);
                    // Connects without a schema, since the schema to create does not exist yet.
                    MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                    builder.Server = serv.host;
                    builder.UserID = utilisateur;
                    builder.Port = Convert.ToUInt32(serv.port);
                    builder.Password = motDePasse;
                    using (MySqlConnection conn = new MySqlConnection(builder.ConnectionString))
                    {
                     using (MySqlCommand cmd = conn.CreateCommand())
                        {
                            conn.Open();
                            // Backquotes are doubled so the name stays one quoted identifier; a
                            // null name becomes empty.
                            cmd.CommandText = String.Format("CREATE SCHEMA IF NOT EXISTS `{0}`", (nomShema ?? String.Empty).Replace("`", "``"));
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (!cnx.Connect(utilisateur, motDePasse, adresse, nomShema))
                    {
                        cnx.Dispose();
                        cnx = null;

                        throw new System.Exception(String.Format("Echec de connexion à la base \"{0}\"", nomShema));
                    }

                    // Création de la structure de la Bdd du métier
                    descrModele.creerBDD(descriptionIni, structBaseSql);

                    ctx.SetConnexion(cnx);
                }
                else
                {
                    // Procédure de MàJ de la bdd existante
                    if (!descrModele.isMajNecessaire(descriptionIni))
                    {
                        ctx.SetConnexion(cnx);
                        return;
                    }

                    // Unlike Jet, MySQL has no copy, so scripts and structure changes run directly
                    // on the live schema.
                    try
                    {
                        // On failure the context is unbound from the closed connection, so it can
                        // be bound again later.
                        ctx.SetConnexion(cnx);

                        int noVersion = cnx.RecupererVersionBase(false);

                        ctx.ExecuterScriptDossierAvantMiseAJour();

                        new BRIDATODescriptionModele(cnx).MiseAJourBDD(descriptionIni, structBaseSql);

                        ctx.ExecuterScriptDossierApresMiseAJour(noVersion);
                    }
                    catch (Exception e)
                    {
                        ctx.ClearConnexion();

                        if (cnx != null)
                        {
                            cnx.Deconnect();
                            Thread.Sleep(2000);
                        }

                        throw new Exception(e.Message);
                    }                    
                }
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Erreur de connexion à la base de données : {0}", e.Message));
            }
        }
    }
}
