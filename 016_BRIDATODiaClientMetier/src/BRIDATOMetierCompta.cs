/*
 * Gives the accounting business layer its data access. Each query goes either to a MySQL server or
 * to a local Access .MDB file. The choice depends on the server addresses of the environment and,
 * for folder bases, on a migration flag in the common base. Methods that reach folder data first
 * store the cabinet and folder codes in shared fields. ObtenirConnexion reads these fields to find
 * the folder directory or the compta_ database, so they must be set before any D_ base is opened.
 * Most public methods open a fresh connection, run a positional-parameter query and map the rows
 * to small result objects. The TALRAVEX learning tiers list merges common and folder tiers with
 * each account's last invoice number.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using Microsoft.Win32;
using MySqlConnector;
using TALRAVEX;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierCompta : BRIDATOMetierDia
    {
        /// <summary>
        /// Constante correspondant au chemin d'accès du fichier s'il se trouve toujours au même emplacement.
        /// </summary>
        private const string NOM_FICHIER_SERVEURS_SQL = "EnvironnementSQL.bridato";

        /// <summary>
        /// The runtime calls this once, before the first instance is built or any static member is
        /// used, so BRIDATOAssemblyResolver.Initialiser has run before any instance method
        /// executes.
        /// </summary>
        static BRIDATOMetierCompta()
        {
            BRIDATOAssemblyResolver.Initialiser();
        }
        /// <summary>
        /// Clé du répertoire communs.
        /// </summary>
        private const string WIN_COMMUN = "WinCommun";

        /// <summary>
        /// Clé du répertoire dossiers.
        /// </summary>
        private const string WIN_COMPTA = "WinCompta";

        /// <summary>
        /// Clé du répertoire programme.
        /// </summary>
        private const string WIN_PROGRA = "WinProgramme";

        /// <summary>
        /// Clé en ligne plus strictement requise à l'initisalisation du répertoire communs (la clé risque de ne plus être requise pour le répertoire dossiers, voir déclaration plus bas).
        /// </summary>
        private const string WIN_ADRSRVDONNEES = "WinAdrSrvDonnees";

        /// <summary>
        /// Clé en ligne plus strictement requise à l'initisalisation du répertoire dossiers.
        /// </summary>
        private const string WIN_ADRSRVDOSSIERS = "WinAdrSrvDossiers";

        /// <summary>
        /// Chaine de connexion pour une accès à une base Access 2000-2003.
        /// </summary>
        private const string CONNECTIONSTRING_JET = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                                    "Persist Security Info=True;" +
                                                    "Data Source=\"{0}\";" +
                                                    "Jet OLEDB:Database Password=\"MOT_DE_PASSE_BASE\"";

        /// <summary>
        /// Chaine de connexion pour une accès à une base MySQL.
        /// </summary>
        private const string CONNECTIONSTRING_MySQL = "SERVER={0};" +
                                                      "PORT={1};" +
                                                      "DATABASE={2};" +
                                                      "UID={3};" +
                                                      "PASSWORD={4};" +
                                                      "Max Pool Size=100;" +
                                                      "Pooling=True;" +
                                                      "Allow Zero Datetime=True;";

        /// <summary>
        /// Each member name is also the file name of a local Access base: ObtenirConnexion appends
        /// the name plus ".MDB", so D_COMPTA maps to D_COMPTA.MDB. Members starting with C_ are
        /// read from the communs directory or the prod_commun server, and the D_ ones from the
        /// folder directory or the folder's own server base. Renaming a member changes the file
        /// that is looked up.
        /// </summary>
        private enum BaseDeDonnees
        {
            C_COMMUN,
            C_COMPTA,
            C_REVISION,
            D_COMPTA,
            D_IMMO,
            D_REVISION
        }

        /// <summary>
        /// Once the constructor ends, both directories hold a trailing backslash, so file and
        /// folder names can be appended to them directly.
        /// </summary>
        private readonly string _repertoireCommuns;
        private readonly string _repertoireDossiers;

        /// <summary>
        /// Null until the first RecupererMotsTalravex call, which fills it from C_COMPTA. Later
        /// calls reuse the same list.
        /// </summary>
        private List<TalravexMots> _motsTalravex;

        /// <summary>
        /// Représente l'environnement des différents serveurs SQL vers lequels le client Dia peut se connecter.
        /// </summary>
        private readonly BRIDATOEnrEnvironnement _environnement;
        /// <summary>
        /// Maps an account code to the last invoice or piece number recorded for it.
        /// RecupererDernierePieceFactTiers rebuilds it, and ChargementListeTiersApprentissage reads
        /// it, so it must be non-null before the tiers are loaded.
        /// </summary>
        private Dictionary<string, string> _dictionnaireDernierePieceFactTiers;
        /// <summary>
        /// The cabinet and folder codes are shared state. Public methods that touch folder data
        /// store them here before calling ObtenirConnexion, which reads them to pick the folder
        /// directory and the compta_ database name. They start empty and keep their last values
        /// between calls.
        /// </summary>
        private string _codeCabinet = "";
        private string _codeDossier = "";
        /// <summary>
        /// Filled in the constructor. The registry branch stores it without a trailing backslash,
        /// which ObtenirRepertoireProgramme adds when the value is read.
        /// </summary>
        private readonly string _repertoireProgramme = "";

        /// <summary>
        /// Resolves the three directories once. They come from the configuration of the environment
        /// found for numConfig, or, when there is no environment or configuration, from the
        /// per-configuration registry key under HKEY_CURRENT_USER. An empty directory in the
        /// registry branch throws.
        /// </summary>
        public BRIDATOMetierCompta(int numConfig, BRIDATOBddDiaClientCnx cnxDia) : base(cnxDia)
        {
            // Can be null. A null environment sends the constructor to the registry branch and
            // later makes ObtenirConnexion use local Access files only.
            _environnement = cnxDia.Environnements.RecupererEnvironnement(numConfig.ToString(), false);
            // The configuration is the JSON of the environment (ENV_JSN_SUP), read by its entity.
            var configuration = _environnement == null ? null : new DiaClient.Entite.BRIDATOEntiteEnvironnement(cnxDia, _environnement).Configuration;
            if (configuration != null)
            {
                // Configuration values go through IncludeTrailingBackslash at once, so an empty
                // value becomes a lone backslash and is not treated as missing.
                _repertoireCommuns = IncludeTrailingBackslash(configuration.WinCommun.ToString());
                _repertoireDossiers = IncludeTrailingBackslash(configuration.WinCompta.ToString());
                _repertoireProgramme = IncludeTrailingBackslash(configuration.WinProgramme.ToString());
            }
            else
            {
                //exception métier Compta
                object valeurObj = Registry.GetValue($"HKEY_CURRENT_USER\\Software\\IXTETIA\\Global\\Repertoires{numConfig}", WIN_COMMUN, "");
                // Registry.GetValue returns null when the key itself doesn't exist, which points
                // to a wrong configuration number. A missing value under an existing key returns
                // the "" default instead, and the emptiness check below catches it.
                if (valeurObj == null)
                    throw new BRIDATOException($"BRIDATOMetierCompta => Une erreur est survenue lors de la récupération des informations de la configuration \"{numConfig}\" !\nVeuillez vérifier que votre numéro de configuration est correct.");
                _repertoireCommuns = valeurObj.ToString();

                if (string.IsNullOrEmpty(_repertoireCommuns))
                    throw new BRIDATOException("BRIDATOMetierCompta => Le répertoire des communs n'a pas été indiqué !");
                _repertoireCommuns = IncludeTrailingBackslash(_repertoireCommuns);

                // This reads the same key as above, so the null case is already excluded. The
                // backslash is added after both branches join.
                _repertoireDossiers = Registry.GetValue($"HKEY_CURRENT_USER\\Software\\IXTETIA\\Global\\Repertoires{numConfig}", WIN_COMPTA, "").ToString();
                if (string.IsNullOrEmpty(_repertoireDossiers))
                    throw new BRIDATOException("BRIDATOMetierCompta => Le répertoire des dossiers n'a pas été indiqué !");

                _repertoireProgramme = Registry.GetValue($"HKEY_CURRENT_USER\\Software\\IXTETIA\\Global\\Repertoires{numConfig}", WIN_PROGRA, "").ToString();
                if (string.IsNullOrEmpty(_repertoireProgramme))
                    throw new BRIDATOException("BRIDATOMetierCompta => Le répertoire programme n'a pas été indiqué !");
            }

            // Runs for both branches. IncludeTrailingBackslash leaves a path that already ends
            // with a backslash unchanged, so the configuration branch does not get a second one.
            _repertoireDossiers = IncludeTrailingBackslash(_repertoireDossiers);
        }

        /// <summary>
        /// Appends a backslash unless the trimmed string already ends with one. The trim only
        /// affects the test, so "C:\Data\ " is returned as is, trailing space included, while
        /// "C:\Data" becomes "C:\Data\". A null argument throws NullReferenceException from Trim.
        /// </summary>
        private string IncludeTrailingBackslash(string s)
        {
            if (!s.Trim().EndsWith(@"\"))
                return s + @"\";

            return s;
        }

        public string ObtenirRepertoireProgramme()
        {
            return IncludeTrailingBackslash(_repertoireProgramme);
        }

        /// <summary>
        /// Builds the folder directory from the stored codes. With dossiers "D:\Compta\", cabinet
        /// "AB" and folder "123" it gives "D:\Compta\AB 123\". A one-character cabinet "A" is
        /// joined without a space, giving "D:\Compta\A123\", and an empty cabinet gives
        /// "D:\Compta\123\".
        /// </summary>
        private string ObtenirRepertoireDossier()
        {
            return IncludeTrailingBackslash(_repertoireDossiers + _codeCabinet + (_codeCabinet.Length > 1 ? " " : "") + _codeDossier);
        }

        /// <summary>
        /// Returns a new, unopened connection for the requested base; the caller owns it and must
        /// dispose it. MySQL is used when the environment gives a commun or data server address.
        /// The local Access file is used when no address is set, or when a folder base is not
        /// flagged as migrated.
        /// </summary>
        private DbConnection ObtenirConnexion(BaseDeDonnees baseDeDonnees)
        {
            if (string.IsNullOrEmpty(_repertoireCommuns))
                throw new BRIDATOException("BRIDATOMetierCompta => Le répertoire des communs n'a pas été indiqué !");
            if (string.IsNullOrEmpty(_repertoireDossiers))
                throw new BRIDATOException("BRIDATOMetierCompta => Le répertoire des dossiers n'a pas été indiqué !");

            //On regarde si la base c'est commun ou compta ou révision
            var isCommon = (baseDeDonnees == BaseDeDonnees.C_COMMUN || baseDeDonnees == BaseDeDonnees.C_COMPTA || baseDeDonnees == BaseDeDonnees.C_REVISION);

            //On récupère les adresses de la configuration
            string srvCommun = "";
            string srvData = "";

            string portCommun = "";
            string portData = "";

            // Stays empty on the local path. On the remote path it becomes compta_ plus the folder
            // code, for example compta_123 for folder 123.
            string prefixeBaseCompta = "";

            //On peut désormais conserver l'information de port SQL, il est toutefois encore important de ne pas ignorer l'information en ligne si l'information du port n'est pas renseignée.
            if (_environnement != null)
            {
                srvCommun = _environnement.sSrvcommun;
                srvData = _environnement.sSrvdata;
            }

            // Either address being set selects the remote branch. With no environment both stay
            // empty, and control goes straight to the Access file lookup.
            if (!string.IsNullOrEmpty(srvCommun) || !string.IsNullOrEmpty(srvData)) // Si l'environnement n'est pas null cela signifie que la connexion est distante.
            {
                // An address may carry a port after a colon: "host:3307" yields server "host" and
                // port "3307". Without a colon the port stays empty, and PORT= is written empty
                // into the connection string.
                var infoSrvCommun = srvCommun.Split(':');
                if(infoSrvCommun.Length>1)
                {
                    srvCommun = infoSrvCommun[0];
                    portCommun = infoSrvCommun[1];
                }
                // Throws when the part before the colon is empty, as in ":3306". It also throws
                // when only the data address was configured, since splitting "" leaves an empty
                // server.
                if (string.IsNullOrEmpty(srvCommun)) throw new BRIDATOException("BRIDATOMetierCompta => Une erreur est survenue lors de la récupération de l’adresse du serveur des communs !");



                // Same split for the data server, whose port is used only for migrated folder
                // bases.
                var infoSrvData = srvData.Split(':');
                if(infoSrvData.Length>1)
                {
                    srvData = infoSrvData[0];
                    portData = infoSrvData[1];
                }
                if (string.IsNullOrEmpty(srvCommun)) throw new BRIDATOException("BRIDATOMetierCompta => Une erreur est survenue lors de la récupération de l’adresse du serveur des dossiers !");


                //Le préfix par défaut pour la connection à la base.
                prefixeBaseCompta = string.IsNullOrEmpty(_codeDossier) ? "" : "compta_" + _codeDossier;

                //Si la requête s'effectue sur une base commune : 
                var compte = cnxDia.RecupCompteSystem();
                // Targets the prod_commun database on the commun server with the system account
                // credentials. This connection string is the result for C_ bases and also the
                // lookup connection for D_ bases.
                string connString = string.Format(CONNECTIONSTRING_MySQL, srvCommun, portCommun,"prod_commun", compte.user, compte.password);
                if (isCommon)
                {
                    //On retourne la connexion qui nous permet d'accéder directement à la base commune.
                    return new MySqlConnection(connString);
                }

                //Sinon, si la requête s'effectue sur une base dossier :
                using (var cnxMySQL = new MySqlConnection(connString))
                {
                    // A folder base can't be located without both codes, so either one being empty
                    // aborts before the lookup query is sent.
                    if (string.IsNullOrEmpty(_codeCabinet)) throw new BRIDATOException("BRIDATOMetierCompta => Le code cabinet n'a pas été indiqué !");
                    if (string.IsNullOrEmpty(_codeDossier)) throw new BRIDATOException("BRIDATOMetierCompta => Le code dossier n'a pas été indiqué !");

                    //On effectue une requête sur la base commune afin de savoir si le dossier est local ou s'il a été migré.
                    const string requete = "SELECT DOS_MIGRE FROM DOSSIER WHERE CAB_CODE = ? AND DOS_CODE = ?";
                    // The lookup connection is opened inside ExecuterRequeteAvecRetour and
                    // disposed when the using block ends, whichever way the method leaves it.
                    using (DbDataReader reader = ExecuterRequeteAvecRetour(cnxMySQL, requete, _codeCabinet, _codeDossier))
                    {
                        // No row means the common base doesn't know the cabinet and folder pair,
                        // and the method throws. A row with DOS_MIGRE false leaves the using
                        // blocks and falls through to the local Access path.
                        if (reader.Read()) // <= Il doit y avoir un résultat.
                        {
                            // A true flag returns a MySQL connection on the data server to
                            // compta_<folder>, using the same credentials as the commun base.
                            if (reader.GetBoolean(0))// => Le dossier est contenu dans le répertoire issu des inforamtions de la configuration SQL.
                            {
                                //On retourne la connexion qui nous permet d'accéder directement à la base du dossier.
                                return new MySqlConnection(string.Format(CONNECTIONSTRING_MySQL,srvData, portData, prefixeBaseCompta, compte.user, compte.password));
                            }
                        }
                        else
                        {
                            throw new BRIDATOException("BRIDATOMetierCompta => Une erreur est survenue lors de l'identification de l'emplacement de la base de données !\nVeuillez vérifier que votre numéro de configuration est correct et que le code cabinet et dossier ont bien été indiqués.");
                        }
                    }
                }
            }

            // SI la ligne de configuration ne comportait aucun serveur en ligne cela signifie que le dossier est toujours en local.
            string emplacement = (isCommon ? _repertoireCommuns : ObtenirRepertoireDossier()) + baseDeDonnees + ".MDB";
            // The path is the directory plus the enum member name plus .MDB. A folder base gives,
            // for example, D:\Compta\AB 123\D_COMPTA.MDB, and a common base gives the communs
            // directory plus C_COMMUN.MDB. A missing file throws FileNotFoundException before any
            // connection object is created.
            if (!File.Exists(emplacement))
                throw new FileNotFoundException("BRIDATOMetierCompta => " + $"{emplacement} : le chemin d'accès à la base de données est incorrect !");
            // Fills the only placeholder of the Jet string with the file path. The constant wraps
            // it in quotes, so folder names with spaces such as "AB 123" stay intact.
            return new OleDbConnection(string.Format(CONNECTIONSTRING_JET, emplacement));
        }

        /// <summary>
        /// Builds the command type that matches the connection, opens the connection and runs the
        /// statement without reading results. It expects a closed connection because it opens it
        /// itself, and it leaves the connection open for its owner to dispose.
        /// </summary>
        private void ExecuterRequeteSansRetour(DbConnection dbConnection, string requete)
        {
            // Any connection that isn't a MySqlConnection is cast to OleDbConnection, so only
            // these two providers work; any other type throws InvalidCastException.
            using (DbCommand cmd = (dbConnection is MySqlConnection ? new MySqlCommand(requete, (MySqlConnection)dbConnection) : new OleDbCommand(requete, (OleDbConnection)dbConnection)))
            {
                dbConnection.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Binds valeurs in order to the positional ? markers, opens the connection and returns a
        /// reader. The caller disposes the reader and the connection, which every call site here
        /// does with using blocks.
        /// </summary>
        private DbDataReader ExecuterRequeteAvecRetour(DbConnection dbConnection, string requete, params object[] valeurs)
        {
            using (DbCommand cmd = (dbConnection is MySqlConnection ? new MySqlCommand(requete, (MySqlConnection)dbConnection) : new OleDbCommand(requete, (OleDbConnection)dbConnection)))
            {
                foreach (object valeur in valeurs)
                {
                    // Parameters are created without names, so binding relies on position alone.
                    // For CAB_CODE = ? AND DOS_CODE = ?, the first value fills CAB_CODE and the
                    // second fills DOS_CODE.
                    DbParameter parametre = cmd.CreateParameter();
                    // A null value is sent as an empty string, so a null code compares against ''
                    // rather than against NULL.
                    parametre.Value = valeur ?? "";
                    cmd.Parameters.Add(parametre);
                }
                dbConnection.Open();
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Routes one recognition zone to the tier according to its type. The coordinates arrive as
        /// left, right, top, bottom and are passed on as left, top, right, bottom, with 1 as the
        /// last argument. An unknown type adds nothing, including the empty type of a tier without
        /// any RECO_TIERS row.
        /// </summary>
        private void AjouterReco(string recoType, int tauxAAjouter, double leftAAjouter, double rightAAjouter, double topAAjouter, double bottomAAjouter, TALRAVEX.BRIDATOTalravex.Tiers tiersEnCours)
        {
            switch (recoType)
            {
                case "HT":
                    tiersEnCours.ajouteRecoHT(tauxAAjouter, leftAAjouter, topAAjouter, rightAAjouter, bottomAAjouter, 1);
                    break;
                case "TVA":
                    tiersEnCours.ajouteRecoTVA(tauxAAjouter, leftAAjouter, topAAjouter, rightAAjouter, bottomAAjouter, 1);
                    // A TVA zone also registers its rate on the tier, with DateTime.MinValue for
                    // both dates.
                    tiersEnCours.AjouteTauxTVA(System.DateTime.MinValue, System.DateTime.MinValue, tauxAAjouter);
                    break;
                case "TTC":
                    tiersEnCours.ajouteRecoTTC(leftAAjouter, topAAjouter, rightAAjouter, bottomAAjouter, 1);
                    break;
                case "PIECE":
                    tiersEnCours.ajouteRecoPiece(leftAAjouter, topAAjouter, rightAAjouter, bottomAAjouter, 1);
                    break;
                case "DATE":
                    tiersEnCours.ajouteRecoDate(leftAAjouter, topAAjouter, rightAAjouter, bottomAAjouter, 1);
                    break;
            }
        }

        /// <summary>
        /// Reads the tiers of one base and merges them into tiersApprentissage by account code. The
        /// first row for an account creates the tier; later rows only add recognition zones.
        /// Because the list is shared between calls, a D_COMPTA account already loaded from
        /// C_COMPTA keeps the common record's label, SIREN and contacts and only gains the folder's
        /// zones.
        /// </summary>
        private void ChargementListeTiersApprentissage(string sirenDosEnCours, string typeTiers, BaseDeDonnees baseARequeter, List<TALRAVEX.BRIDATOTalravex.Tiers> tiersApprentissage)
        {
            string compteEnCours = "";
            int indiceTiersTrouve = -1;
            int tauxAAjouter = 0;
            double leftAAjouter = 0;
            double topAAjouter = 0;
            double rightAAjouter = 0;
            double bottomAAjouter = 0;

            using (DbConnection dbConnection = ObtenirConnexion(baseARequeter))
            {
                //On effectue une requête sur la base des tiers afin de ne récupérer que les comptes du type donné
                const string requete = "SELECT CPT_CODE, TIERS.TIER_CODE, TIER_RS, TIER_SIREN, TIER_TEL, TIER_ZONE_OCR, TIER_ADR_EMAIL, RECO_TYPE, RECO_TAUX, RECO_LEFT, RECO_RIGHT, RECO_TOP, RECO_BOTTOM, RECO_TIERS.TIER_CODE " +
                                       "FROM TIERS LEFT JOIN RECO_TIERS ON TIERS.TIER_CODE = RECO_TIERS.TIER_CODE " +
                                       "WHERE MID(CPT_CODE, 1, 1) = ? " +
                                       "AND TIER_SIREN <> ?";
                // The LEFT JOIN returns one row per RECO_TIERS zone, or one row with null RECO
                // columns for a tier without zones. The first ? holds typeTiers, compared with the
                // first character of CPT_CODE: typeTiers "4" keeps "411000" and drops "601000".
                // The second ? excludes tiers that share the current folder's SIREN.
                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, requete, typeTiers, sirenDosEnCours))
                {
                    while (reader.Read())
                    {
                        // A null RECO_TYPE reads back as an empty string through DBNull.ToString.
                        // This test therefore separates real zones from the null-padded rows of
                        // the LEFT JOIN.
                        if (reader["RECO_TYPE"].ToString() != "")
                        {
                            // RECO_TAUX is read as a double and Convert.ToInt32 rounds it to the
                            // nearest integer, with ties to even: 5.4 gives 5 and 2.5 gives 2.
                            tauxAAjouter = System.Convert.ToInt32(reader.GetDouble(reader.GetOrdinal("RECO_TAUX")));
                            leftAAjouter = reader.GetDouble(reader.GetOrdinal("RECO_LEFT"));
                            topAAjouter = reader.GetDouble(reader.GetOrdinal("RECO_TOP"));
                            rightAAjouter = reader.GetDouble(reader.GetOrdinal("RECO_RIGHT"));
                            bottomAAjouter = reader.GetDouble(reader.GetOrdinal("RECO_BOTTOM"));
                        }
                        else
                        {
                            // Resetting to zero stops a tier without zones from inheriting the
                            // previous row's values. AjouterReco ignores these values anyway,
                            // since the type is empty.
                            tauxAAjouter = 0;
                            leftAAjouter = 0;
                            topAAjouter = 0;
                            rightAAjouter = 0;
                            bottomAAjouter = 0;
                        }

                        compteEnCours = reader["CPT_CODE"].ToString();

                        // A linear search on the account code, so repeated join rows and accounts
                        // present in both bases all land on the same tier.
                        indiceTiersTrouve = tiersApprentissage.FindIndex(tier => tier.compte.Equals(compteEnCours));
                        
                        if (indiceTiersTrouve < 0)
                        {
                            string tempPieceFactTiers = "";
                            TALRAVEX.BRIDATOTalravex.Tiers tiersEnCours = new TALRAVEX.BRIDATOTalravex.Tiers();

                            tiersEnCours.compte = reader["CPT_CODE"].ToString();
                            tiersEnCours.libelle = reader["TIER_RS"].ToString();
                            tiersEnCours.siren = reader["TIER_SIREN"].ToString();
                            tiersEnCours.telephone = reader["TIER_TEL"].ToString();
                            tiersEnCours.libre = reader["TIER_ZONE_OCR"].ToString();
                            tiersEnCours.email = reader["TIER_ADR_EMAIL"].ToString();

                            // When the folder has a last invoice or piece number for this account,
                            // it becomes the tier's piece-number model. Otherwise the model is
                            // left unset here.
                            if (_dictionnaireDernierePieceFactTiers.TryGetValue(tiersEnCours.compte, out tempPieceFactTiers))
                                tiersEnCours.intelligence.ModeleNumeroPiece = tempPieceFactTiers;

                            AjouterReco(reader["RECO_TYPE"].ToString(), tauxAAjouter, leftAAjouter, rightAAjouter, topAAjouter, bottomAAjouter, tiersEnCours);
                            tiersApprentissage.Add(tiersEnCours);
                        }
                        else
                        {
                            AjouterReco(reader["RECO_TYPE"].ToString(), tauxAAjouter, leftAAjouter, rightAAjouter, topAAjouter, bottomAAjouter, tiersApprentissage[indiceTiersTrouve]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cache with every MI_TYPE and MI_VALEUR pair of the C_COMPTA base, in reader
        /// order. RecupererMotsTalravex does the filtering by type.
        /// </summary>
        private void ChargerTypeValeurTalravex()
        {
            _motsTalravex = new List<TalravexMots>();
            using (DbConnection dbConnection = ObtenirConnexion(BaseDeDonnees.C_COMPTA))
            {
                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, "SELECT MI_TYPE, MI_VALEUR FROM TALRAVEX"))
                {
                    while (reader.Read())
                    {
                        _motsTalravex.Add(new TalravexMots(reader[0].ToString(), reader[1].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Stores the codes, then rebuilds the map from account to last number using the folder's
        /// D_COMPTA base. ObtenirConnexion reads the codes just stored.
        /// </summary>
        private void RecupererDernierePieceFactTiers(string codeDossierProduction, string codeCabinetProduction, string typeCompteClientFournisseur, string sirenDossierProduction)
        {
            _codeDossier = codeDossierProduction;
            _codeCabinet = codeCabinetProduction;

            _dictionnaireDernierePieceFactTiers = new Dictionary<string, string>();

            using (DbConnection dbConnectionCompta = ObtenirConnexion(BaseDeDonnees.D_COMPTA))
            {
                //Requête permettant de récupèrer le dernier numéro de pièce d'une facture saisie pour chaque tiers, on exclu les écritures saisies dans le dossier du client:
                const string requeteComptaString = "SELECT LIGNE_ECRITURE.CPT_CODE, LE_FACTURE, LE_PIECE FROM LIGNE_ECRITURE INNER JOIN TIERS ON LIGNE_ECRITURE.CPT_CODE = TIERS.CPT_CODE WHERE LE_CODE IN (SELECT MAX(LE_CODE) FROM LIGNE_ECRITURE GROUP BY CPT_CODE) AND MID(LIGNE_ECRITURE.CPT_CODE, 1, 1) = ? AND TIER_SIREN <> ?";

                // The subquery keeps, for each account, the line with the highest LE_CODE. The
                // outer filters keep tiers whose account starts with the given type character and
                // whose SIREN differs from the folder's. Dictionary.Add throws ArgumentException
                // if the join returns the same account twice, for example when TIERS holds two
                // rows with one CPT_CODE.
                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnectionCompta, requeteComptaString, typeCompteClientFournisseur, sirenDossierProduction))
                {
                    while (reader.Read())
                    {
                        // LE_FACTURE is used when it is set. An empty or null invoice falls back
                        // to LE_PIECE: LE_FACTURE "" with LE_PIECE "AC42" stores "AC42".
                        if (reader["LE_FACTURE"].ToString() != "")
                        {
                            _dictionnaireDernierePieceFactTiers.Add(reader["CPT_CODE"].ToString(), reader["LE_FACTURE"].ToString());
                        }
                        else
                        {
                            _dictionnaireDernierePieceFactTiers.Add(reader["CPT_CODE"].ToString(), reader["LE_PIECE"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the security list from the common base. It doesn't depend on the stored cabinet or
        /// folder codes, which C_ bases never use to locate their data.
        /// </summary>
        public Securite[] GetSecurites()
        {
            using (DbConnection dbConnection = ObtenirConnexion(BaseDeDonnees.C_COMMUN))
            {
                //Requête permettant de récupèrer les sécurités:
                const string requete = "SELECT SECU_CODE, SECU_LIB FROM SECURITE";

                var lstSecurites = new List<Securite>();
                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, requete))
                {
                    while (reader.Read())
                    {
                        lstSecurites.Add(new Securite(reader[0].ToString(), reader[1].ToString()));
                    }
                    // The array is built inside the using blocks, so every row is read before the
                    // reader and connection are disposed.
                    return lstSecurites.ToArray();
                }
            }
        }

        /// <summary>
        /// Stores the codes for ObtenirConnexion, then lists the folder's category C accounts with
        /// their label and collective account, in reader order.
        /// </summary>
        public CompteClient[] GetComptesClients(string codeCabinetProduction, string codeDossierProduction)
        {
            _codeCabinet = codeCabinetProduction;
            _codeDossier = codeDossierProduction;

            using (DbConnection dbConnection = ObtenirConnexion(BaseDeDonnees.D_COMPTA))
            {
                //Requête permettant de récupèrer les comptes clients:
                const string requete = "SELECT CPT_CODE, CPT_LIB, CPT_CPT_COL FROM COMPTE WHERE CPT_CATEG='C'";

                var lstComptesClients = new List<CompteClient>();
                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, requete))
                {
                    while (reader.Read())
                    {
                        lstComptesClients.Add(new CompteClient(reader[0].ToString(), reader[1].ToString(), reader[2].ToString()));
                    }
                    return lstComptesClients.ToArray();
                }
            }
        }

        public CompteClientCollectif[] GetComptesClientsCollectifs(string codeCabinetProduction, string codeDossierProduction)
        {
            _codeCabinet = codeCabinetProduction;
            _codeDossier = codeDossierProduction;

            // The query keeps collective accounts whose code starts with 41 and excludes 41
            // itself: 411 and 4110 pass, while 41 and 401 do not.
            using (DbConnection dbConnection = ObtenirConnexion(BaseDeDonnees.D_COMPTA))
            {
                //Requête permettant de récupèrer les comptes clients collectifs:
                const string requete = "SELECT CPT_CODE, CPT_LIB FROM COMPTE WHERE (CPT_COL = TRUE) AND (CPT_CODE <> '41') AND (LEFT(CPT_CODE, 2) = '41')";

                var lstComptesClientsCollectifs = new List<CompteClientCollectif>();
                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, requete))
                {
                    while (reader.Read())
                    {
                        lstComptesClientsCollectifs.Add(new CompteClientCollectif(reader[0].ToString(), reader[1].ToString()));
                    }
                    return lstComptesClientsCollectifs.ToArray();
                }
            }
        }

        /// <summary>
        /// Lists the folders whose DOS_APPLI contains a C anywhere. It reads the common base and
        /// does not use the stored codes.
        /// </summary>
        public DossierCompta[] GetDossiersCompta()
        {
            using (DbConnection dbConnection = ObtenirConnexion(BaseDeDonnees.C_COMMUN))
            {
                //Requête permettant de récupèrer les dossiers compta:
                const string requete = "SELECT DOS_CODE, DOS_RS FROM DOSSIER WHERE DOS_APPLI LIKE '%C%'";

                var lstDossiersCompta = new List<DossierCompta>();
                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, requete))
                {
                    while (reader.Read())
                    {
                        lstDossiersCompta.Add(new DossierCompta(reader[0].ToString(), reader[1].ToString()));
                    }
                    return lstDossiersCompta.ToArray();
                }
            }
        }

        /// <summary>
        /// Stores the codes, then checks the folder's password column in the common base. Any
        /// non-empty value counts as protected; a NULL reads back as empty, so it does not. An
        /// unknown cabinet and folder pair throws instead of returning false.
        /// </summary>
        public bool EstDossierProteger(string codeCabinetProduction, string codeDossierProduction)
        {
            _codeCabinet = codeCabinetProduction;
            _codeDossier = codeDossierProduction;

            using (DbConnection dbConnection = ObtenirConnexion(BaseDeDonnees.C_COMMUN))
            {
                //Requête permettant d'identifier le mot de passe du dossier.
                string requete = "SELECT DOS_MDP FROM DOSSIER WHERE CAB_CODE = ? AND DOS_CODE = ?";

                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, requete, _codeCabinet, _codeDossier))
                {
                    if (reader.Read())
                    {
                        // On retourne vrai si le mot de passe du dossier n'est pas vide.
                        return !string.IsNullOrEmpty(reader[0].ToString());
                    }

                    // On indique à l'utilisateur que le code cabinet et/ou dossier ne correspont à rien.
                    throw new BRIDATOException("Le dossier n'existe pas ou n'est pas lié à ce cabinet !");
                }
            }
        }

        /// <summary>
        /// Decrypts the stored password with BRIDATODecrypte and compares it to the given one using
        /// ordinal, case-sensitive string equality. An unknown pair throws, as in
        /// EstDossierProteger.
        /// </summary>
        public bool EstLeBonMotDePasse(string codeCabinetProduction, string codeDossierProduction, string motDePasseProduction)
        {
            _codeCabinet = codeCabinetProduction;
            _codeDossier = codeDossierProduction;

            using (DbConnection dbConnection = ObtenirConnexion(BaseDeDonnees.C_COMMUN))
            {
                //Requête permettant de récupèrer les mots de passe dossier.
                string requete = "SELECT DOS_MDP FROM DOSSIER WHERE CAB_CODE = ? AND DOS_CODE = ?";

                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnection, requete, _codeCabinet, _codeDossier))
                {
                    if (reader.Read())
                    {
                        // On retourne vrai si le mot de passe décrypté correspond à celui indiqué.
                        return (BRIDATOCryptographie.BRIDATODecrypte(reader[0].ToString(), false) == motDePasseProduction);
                    }

                    // On indique à l'utilisateur que le code cabinet et/ou dossier ne correspont à rien.
                    throw new BRIDATOException("Le dossier n'existe pas ou n'est pas lié à ce cabinet !");
                }
            }
        }

        /// <summary>
        /// Builds the learning list in a fixed order: the folder SIREN from the common base, then
        /// the last-number map, then tiers from C_COMPTA, then tiers from D_COMPTA. The map must
        /// come before both loads because ChargementListeTiersApprentissage reads it. C_COMPTA goes
        /// first so its records are the ones kept for accounts present in both bases.
        /// </summary>
        public List<TALRAVEX.BRIDATOTalravex.Tiers> RecupererTiersAvecApprentissage(string typeCompteClientFournisseur, string codeDossierProduction, string codeCabinetProduction)
        {
            _codeDossier = codeDossierProduction;
            _codeCabinet = codeCabinetProduction;

            var sirenDossierProduction = "";
            var tiersApprentissage = new List<TALRAVEX.BRIDATOTalravex.Tiers>();

            // This common connection serves only the SIREN lookup. The helper calls below each
            // open their own connection while it stays in scope.
            using (DbConnection dbConnectionCommun = ObtenirConnexion(BaseDeDonnees.C_COMMUN))
            {
                //On effectue une requête sur la base des tiers afin de récupèrer le siren du dossier actuel
                using (DbDataReader readerSirenDossier = ExecuterRequeteAvecRetour(dbConnectionCommun, "SELECT DOS_SIREN FROM DOSSIER WHERE DOS_CODE = ? AND CAB_CODE = ?", codeDossierProduction, codeCabinetProduction))
                {
                    // Without a matching folder the SIREN stays empty, so the later filters only
                    // exclude tiers whose SIREN is an empty string.
                    if (readerSirenDossier.Read())
                    {
                        sirenDossierProduction = readerSirenDossier[0].ToString();
                    }
                }

                // The last-invoice-number map is reloaded on each call for the given folder and
                // account type.
                _dictionnaireDernierePieceFactTiers = null;
                if (_dictionnaireDernierePieceFactTiers == null)
                {
                    RecupererDernierePieceFactTiers(codeDossierProduction, codeCabinetProduction, typeCompteClientFournisseur, sirenDossierProduction);
                }

                //On effectue une requête sur la base commune des tiers afin de ne récupérer que les comptes du type donné
                ChargementListeTiersApprentissage(sirenDossierProduction, typeCompteClientFournisseur, BaseDeDonnees.C_COMPTA, tiersApprentissage);

                //On effectue une requête sur la base des tiers du dossier afin de ne récupérer que les comptes du type donné
                ChargementListeTiersApprentissage(sirenDossierProduction, typeCompteClientFournisseur, BaseDeDonnees.D_COMPTA, tiersApprentissage);
            }

            return tiersApprentissage;
        }

        /// <summary>
        /// The TALRAVEX words are loaded from the C_COMPTA database once per instance and cached. An
        /// unhandled TypeTalravex value returns null rather than an empty sequence.
        /// </summary>
        public IEnumerable<string> RecupererMotsTalravex(TypeTalravex typeMotsTalravex)
        {
            // The list is loaded on first use and reused afterwards.
            if (_motsTalravex == null)
            {
                ChargerTypeValeurTalravex();
            }

            // Each case returns a deferred query over the cached list, matched on the exact,
            // case-sensitive type text. For example, TypeTalravex.tva selects values whose MI_TYPE
            // is "TVA". A type with no rows gives an empty sequence.
            switch (typeMotsTalravex)
            {
                case TypeTalravex.ht:
                    return _motsTalravex.Where(TypeTalravex => TypeTalravex.TypeMots == "HT").Select(ValeurTalravex => ValeurTalravex.ValeurMots);
                case TypeTalravex.date:
                    return _motsTalravex.Where(TypeTalravex => TypeTalravex.TypeMots == "DATE").Select(ValeurTalravex => ValeurTalravex.ValeurMots);
                case TypeTalravex.piece:
                    return _motsTalravex.Where(TypeTalravex => TypeTalravex.TypeMots == "PIECE").Select(ValeurTalravex => ValeurTalravex.ValeurMots);
                case TypeTalravex.avoir:
                    return _motsTalravex.Where(TypeTalravex => TypeTalravex.TypeMots == "AVOIR").Select(ValeurTalravex => ValeurTalravex.ValeurMots);
                case TypeTalravex.tva:
                    return _motsTalravex.Where(TypeTalravex => TypeTalravex.TypeMots == "TVA").Select(ValeurTalravex => ValeurTalravex.ValeurMots);
                case TypeTalravex.ttc:
                    return _motsTalravex.Where(TypeTalravex => TypeTalravex.TypeMots == "TTC").Select(ValeurTalravex => ValeurTalravex.ValeurMots);
                case TypeTalravex.sepFact:
                    return _motsTalravex.Where(TypeTalravex => TypeTalravex.TypeMots == "SEPFACT").Select(ValeurTalravex => ValeurTalravex.ValeurMots);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Stores the codes, starts from a fixed list of rates and appends each rate from the
        /// folder's TVA table, scaled by 100. Duplicates are not removed, so a table rate that is
        /// already in the list appears twice.
        /// </summary>
        public int[] RecupererTauxTva(string codeDossierProduction, string codeCabinetProduction)
        {
            _codeDossier = codeDossierProduction;
            _codeCabinet = codeCabinetProduction;

            var lstTauxTva = new List<int> {550, 1000, 2000, 210, 700, 0};

            //On récupère également les taux de TVA du dossier
            using (var dbConnectionCompta = ObtenirConnexion(BaseDeDonnees.D_COMPTA))
            {
                //Requête permettant de récupèrer les taux de TVA du dossier:
                const string requeteComptaTiersString = "SELECT TVA_TAUX FROM TVA";

                using (DbDataReader reader = ExecuterRequeteAvecRetour(dbConnectionCompta, requeteComptaTiersString))
                {
                    while (reader.Read())
                    {
                        // Empty or NULL rates are skipped, since DBNull reads back as an empty
                        // string.
                        if (reader[0].ToString() != "")
                        {
                            // Convert.ToInt32 rounds rather than truncates, which matters after
                            // the multiplication. 0.29 * 100 evaluates to 28.999999999999996 and
                            // becomes 29, where a cast would give 28; 5.5 gives 550.
                            lstTauxTva.Add(System.Convert.ToInt32(reader.GetDouble(reader.GetOrdinal("TVA_TAUX")) * 100d));
                        }
                    }
                }
            }
            return lstTauxTva.ToArray();
        }
    }


    /// <summary>
    /// Pairs one TALRAVEX word with its type, as loaded by ChargerTypeValeurTalravex.
    /// RecupererMotsTalravex filters on TypeMots and returns ValeurMots.
    /// </summary>
    public class TalravexMots
    {
        private string _typeMots;
        private string _valeurMots;

        public string TypeMots
        {
            get => _typeMots;
            set => _typeMots = value;
        }

        public string ValeurMots
        {
            get => _valeurMots;
            set => _valeurMots = value;
        }

        public TalravexMots(string typeM, string valeurM)
        {
            _typeMots = typeM;
            _valeurMots = valeurM;
        }
    }

    /// <summary>
    /// Holds the code and label of one SECURITE row, as built by GetSecurites.
    /// </summary>
    public class Securite
    {
        private string _code;
        private string _libelle;

        public string Code
        {
            get => _code;
            set => _code = value;
        }
        public string Libelle
        {
            get => _libelle;
            set => _libelle = value;
        }

        public Securite(string code, string libelle)
        {
            _code = code;
            _libelle = libelle;
        }
    }
}
