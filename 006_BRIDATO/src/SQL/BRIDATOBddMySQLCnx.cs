/*
 * Opens, checks, reopens and closes one MySQL connection, and turns driver failures into the
 * library's own exception types. The public Connect resolves the server through getIPPort, builds
 * the connection string and passes it to the private Connect. That private Connect opens the
 * MySqlConnection kept in mySQlCnx and maps error numbers to exceptions. Database, host, user and
 * port are stored in the inherited fields only after the open succeeds. isConnecte pings that same
 * object, and Reconnect, Deconnect, Dispose and the finalizer all act on it, so one instance holds
 * at most one live connection at a time.
 */
using BRIDATO.Log;
using BRIDATO.Util;
using MySqlConnector;
using System;
using System.Data;
using System.Data.Common;
using System.Net.Sockets;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Connection MySQL
    /// </summary>
    [Serializable]
    public partial class BRIDATOBddMySQLCnx : BRIDATOBddCnx
    {

        /// <summary>
        /// Logging switch set by each call to the public Connect; every later log line in this
        /// class, including those in Deconnect, follows the last value passed.
        /// </summary>
        bool blog;

        /// <summary>
        /// Connection MySQL
        /// </summary>
        [NonSerialized]
        [CLSCompliant(false)]
        public MySqlConnection mySQlCnx;

        /// <summary>
        /// When false, Reconnect does nothing; when true, Reconnect reopens the existing connection
        /// object, but only after isConnecte reports it down.
        /// </summary>
        public bool bgereReconnection;

        /// <summary>
        /// Connexion
        /// </summary>
        /// <param name="psUser">user</param>
        /// <param name="psPass">pass</param>
        /// <param name="psServeur">serveur ;par de défaut 3306</param>
        /// <param name="psBase">base à se connecter</param>
        /// <param name="log">log laconnection</param>
        /// <returns></returns>
        public virtual bool Connect(string psUser, string psPass, string psServeur, string psBase, bool log = true)
        {
            blog = log;
            // Connecting again on a live instance first closes the old connection, because the
            // private Connect overwrites mySQlCnx with a new object.
            if (isConnecte())
            {
                Deconnect();
            }
            if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Debut connection MySQL"); }
            err_DernierMsgErreur = "";

            // Both user and password are lowercased before use, and the login "admin" is then sent
            // as "root"; "Admin" also matches because the comparison runs on the lowered text.
            string suser = psUser.ToLower();
            string spass = psPass.ToLower();

            if (suser == "admin") { suser = "root"; }

            MySQLServeur server;

            try
            {
                // getIPPort splits off an optional ":port" (3306 when absent) and puts the
                // resolved address in host; a name that cannot be resolved comes out as a
                // SocketException, rethrown here as a BRIDATOMySQLException carrying the socket
                // message.
                server = getIPPort(psServeur);
                // The stored display name keeps the caller's text minus a ":3306" suffix only, so
                // "srv:3306" becomes "srv" while "srv:3307" is kept whole.
                protected_nomserveur = psServeur.Replace(":3306", "");
            }
            catch (System.Net.Sockets.SocketException se)
            {
                throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException("Résolution du nom du serveur SQL impossible (" + se.Message + ")");
            }

            // AutoEnlist=false : le code ne travaille pas en transaction System.Transactions ; sous Mono,
            // ServiceHost.Open laisse une transaction ambiante sur le thread qui l'ouvre, où la
            // connexion s'inscrirait sinon et dont ses écritures ne seraient jamais validées.
            string connStr = String.Format("server={0};user={1};database={2};port={3};password={4};convert zero datetime=True;Pooling=True;AutoEnlist=false;", server.host, suser, psBase, server.port, new BRIDATOChaineSQL(this).Quote(spass));

            // Same parameters with the password masked; this string is used only for the log line
            // below and never to connect.
            string sconnStrSecurise = String.Format("server={0};user={1};database={2};port={3};password=******;convert zero datetime=True", server.host, suser, psBase, server.port);

            if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL : " + sconnStrSecurise); }

            // The private Connect either returns true or throws, so connection failures reach the
            // caller as exceptions, and the connection details are stored only after the open
            // succeeded.
            if (Connect(connStr))
            {
                //stocke les informations de connection pour utilisation futures
                protected_database = psBase;
                protected_host = server.host;
                protected_user = suser;
                protected_port = server.port;

                return true;
            }
            return false;
        }

        /// <summary>
        /// connection 
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        bool Connect(string connStr, bool pbnew = true)
        {
            // With pbnew false the connection string is ignored and the existing mySQlCnx object
            // is opened again; Reconnect relies on this by passing an empty string. If no
            // connection was ever created, mySQlCnx is null and the failure ends in the generic
            // catch below.
            if (pbnew) { mySQlCnx = new MySqlConnection(connStr); }
            try
            {
                mySQlCnx.Open();

                // getIdConnection pings the server and then queries it, so this log line costs two
                // round trips and runs only when logging is on.
                if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, String.Format("Connection MySQL Ok - Id : {0}", getIdConnection())); }
            }
            catch (MySqlException ex)
            {
                // The driver may wrap the server error; the number of an inner MySqlException
                // takes precedence over the outer one when choosing the exception below.
                int cnxerr = ex.Number;
                if (ex.InnerException != null)
                {
                    MySqlException exInterne = ex.InnerException as MySqlException;
                    if (exInterne != null)
                    {
                        cnxerr = exInterne.Number;
                    }
                }
                err_DernierMsgErreur = ex.Message;
                // Each known number is logged with the driver message but thrown with a fixed
                // user-facing message; 1045 and 1044 both give
                // BRIDATOMySQLAuthentificationException, and any other number N gives a
                // BRIDATOMySQLException reading "erreur MySQL N". Exceptions thrown here are not
                // caught by the following catch (Exception), because C# matches catch clauses only
                // against exceptions raised in the try block.
                switch (cnxerr)
                {
                    case 1049: //ER_BAD_DB_ERROR
                        if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : Base inexistante : " + ex.Message); }
                        throw new BRIDATOMySQLException("Connexion impossible, base inexistante, vérifier le nom de la base.");
                    case 2003: //CR_CONNECTION_ERROR
                        if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : impossible de se connecter : " + ex.Message); }
                        throw new BRIDATOMySQLServeurIndisponible("Connexion impossible, le serveur MySQL est momentanément indisponible.");
                    case 1042: //CR_IPSOCK_ERROR
                        if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : impossible de se connecter : " + ex.Message); }
                        throw new BRIDATOMySQLServeurIndisponible("Connexion impossible, le serveur MySQL est momentanément injoignable.");
                    case 2005: //CR_UNKNOWN_HOST
                        if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : impossible de se connecter : " + ex.Message); }
                        throw new BRIDATOMySQLException("Connexion impossible, vérifier le nom du serveur et vos paramètres réseau.");
                    case 1040: //CR_CON_COUNT_ERROR
                        if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : TooManyConnections : " + ex.Message); }
                        throw new BRIDATOMySQLTooManyConnectionsException("Connexion impossible, trop de connexions sur le serveur MySql.");
                    case 1045: // ER_ACCESS_DENIED_ERROR
                    case 1044: // ER_DBACCESS_DENIED_ERROR 
                        if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : User/Password Invalide : " + ex.Message); }
                        throw new BRIDATOMySQLAuthentificationException("Connexion impossible, authentification invalide.");
                    default:
                        if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, "Connection MySQL Ko : " + ex.Message); }
                        throw new BRIDATOMySQLException(String.Format("Connexion impossible, erreur MySQL {0}", cnxerr));
                }
            }
            catch (Exception ex)
            {
                // Any other exception, including a NullReferenceException when mySQlCnx is null,
                // is wrapped in a generic BRIDATOException, and its message is also kept in
                // err_DernierMsgErreur.
                err_DernierMsgErreur = ex.Message;
                throw new BRIDATO.Util.BRIDATOException("Erreur de connection MySQL", err_DernierMsgErreur);
            }
            return true;
        }

        /// <summary>
        /// Gestion des execeptions specifique MySQL 
        /// </summary>
        public class BRIDATOMySQLException : BRIDATOException
        {
            public BRIDATOMySQLException(string psMessage) : base(psMessage)
            {

            }
        }/// <summary>
         /// Gestion des execeptions specifique MySQL 
         /// </summary>
        public class BRIDATOMySQLTooManyConnectionsException : BRIDATOBddMySQLCnx.BRIDATOMySQLException
        {
            /// <summary>
            /// This type and BRIDATOMySQLAuthentificationException derive from
            /// BRIDATOMySQLException, so a handler for the base type also catches them and must
            /// come after any handler for them.
            /// </summary>
            public BRIDATOMySQLTooManyConnectionsException(string psMessage) : base(psMessage)
            {

            }
        }
        /// <summary>
        /// Gestion des execeptions specifique MySQL 
        /// </summary>
        public class BRIDATOMySQLServeurIndisponible : BRIDATOException
        {
            /// <summary>
            /// This type derives from BRIDATOException, not BRIDATOMySQLException, so a handler for
            /// BRIDATOMySQLException does not catch the 2003 and 1042 cases.
            /// </summary>
            public BRIDATOMySQLServeurIndisponible(string psMessage) : base(psMessage)
            {

            }
        }
        /// <summary>
        /// Gestion des execeptions specifique MySQL 
        /// </summary>
        public class BRIDATOMySQLAuthentificationException : BRIDATOBddMySQLCnx.BRIDATOMySQLException
        {
            public BRIDATOMySQLAuthentificationException(string psMessage) : base(psMessage)
            {

            }
        }

        /// <summary>
        /// Deconnection d'une base MySQL
        /// </summary>
        public virtual void Deconnect()
        {
            // A null or already closed connection returns at once, so repeated calls, or Dispose
            // followed by the finalizer, close the connection only once.
            if (mySQlCnx == null || mySQlCnx.State == ConnectionState.Closed)
            {
                return;
            }

            try
			{
                mySQlCnx.Close();
            }
            catch (Exception ex)
            {
                // Close failures are logged when logging is on and written to the console, but
                // never rethrown, so Dispose and the finalizer do not throw from here.
                if (blog) { BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.General, String.Format("Déconnection MySQL Ko : {0}", ex)); }
                Console.WriteLine(ex.ToString());
            }

        }

        public override void Reconnect()
        {
            if(bgereReconnection == true)
            {
                // Reopening does not reset blog or the stored connection details, and a refusal
                // from the server throws the same mapped exceptions as a first connection.
                if (isConnecte() == false)
                {
                    Connect("", false);
                }
            }

        }
        
        ~BRIDATOBddMySQLCnx()
        {
            // Runs on the finalizer thread against the same connection object; after Dispose, the
            // early return in Deconnect makes this call do nothing.
            Deconnect();
        }

        /// <summary>
        /// Libère la connection
        /// </summary>
        public override void Dispose()
        {
            // Dispose only closes the connection; mySQlCnx stays assigned, so a later Reconnect
            // with bgereReconnection set reopens the same object.
            Deconnect();
        }


        /// <summary>
        ///  est ce une chaine sql (auto incregenté) ?
        /// </summary>
        /// <param name="champClePrimaire"></param>
        /// <returns></returns>
        public override bool isAzUUID(BRIDATOAttributTableBdd shema, object champClePrimaire)
        {
            // For MySQL a primary key value is never treated as this kind of identifier; neither
            // argument is examined.
            return false;
        }


        /// <summary>
        /// retours l'adresse ip et le port du serveur MYSQL
        /// </summary>
        /// <param name="psServeur">nom du serveur, split le port avec ':' (port 3306 par défaut)</param>
        /// <returns></returns>
        public static MySQLServeur getIPPort(string psServeur)
        {
            MySQLServeur servtmp = new MySQLServeur();
            // The port defaults to 3306 when the text has no colon.
            servtmp.port = 3306;
            if (psServeur.Contains(":"))
            {
                // The count passed is the number of characters after the first colon: for
                // "db1:3307" it is 8 - 3 - 1 = 4, giving "3307". A non-numeric port such as
                // "db1:x" throws before any name resolution.
                if (int.TryParse(psServeur.Droite(psServeur.Length - psServeur.IndexOf(":") - 1), out servtmp.port) == false)
                {
                    throw new BRIDATOException("Le format du port du serveur SQL est invalide");
                }

                // Keeps what precedes the first colon, so "db1:3307" leaves "db1" to be resolved.
                psServeur = psServeur.Gauche(psServeur.IndexOf(":"));
            }

            // An empty or blank host, including input such as ":3306", is rejected here.
            if (string.IsNullOrWhiteSpace(psServeur))
            {
                throw new BRIDATOException("Le nom du serveur SQL est invalide");
            }

            // host receives the result of this lookup rather than the caller's name, so the
            // connection string and protected_host carry that value.
            servtmp.host = BRIDATO.Util.ACDDNS.GetIpv4ByName(psServeur);


            return servtmp;
        }

        /// <summary>
        /// Plain holder for the host and port returned by getIPPort; its fields are public and
        /// unvalidated.
        /// </summary>
        public class MySQLServeur
        {
            public string host;
            public int port;


        }
        /// <summary>
        /// Vérifie si le server est accessible
        /// </summary>
        /// <param name="psServeur"></param>
        /// <returns></returns>
        public static bool isAccessible(string psServeur)
        {
            // getIPPort runs outside the try, so a bad port, a blank name or a failed resolution
            // throws instead of returning false.
            MySQLServeur server = getIPPort(psServeur);

            try
            {
                // Only a TCP connection is made and then closed; true means the port accepted a
                // socket, not that the credentials or the database are valid.
                TcpClient tcpClient = new TcpClient(server.host, server.port);
                tcpClient.Close();
                return true;
            }
            catch { }
            return false;
        }


        /// <summary>
        /// verification du connection
        /// </summary>
        /// <returns></returns>
        public bool isConnecte()
        {
            bool result = false;

            if (mySQlCnx != null)
            {
                try
                {

                    // Ping makes a round trip to the server; a false result and an exception from
                    // it both count as disconnected.
                    if (mySQlCnx.Ping() == false)
                    {
                        return (false);
                    }
                }
                catch
                {
                    return (false);
                }
                // Even after a successful ping, the result is true only if the connection state is
                // Open; a null connection gives false.
                result = mySQlCnx.State == ConnectionState.Open;
            }
            return result;
        }

    }
}
