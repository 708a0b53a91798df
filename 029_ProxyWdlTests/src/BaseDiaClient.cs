using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BRIDATOTests.Commun;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Base DiaClient de test sur le MariaDB local (bash .ci/mariadb.sh) : créée sous un nom unique
    /// depuis Schema/DiaClient.sql (003), avec la société CAB, son collaborateur BRIDATO (celui du compte MySQL des proxies) et le
    /// genre de dossier CLI
    /// (le code collaborateur est le compte MySQL), supprimée par Supprime.
    /// </summary>
    internal class BaseDiaClient
    {
        public const string Serveur = BaseDiaClientTemporaire.Serveur, User = BaseDiaClientTemporaire.User, Pass = BaseDiaClientTemporaire.Pass, Collab = "BRIDATO";
        readonly BaseDiaClientTemporaire baseDia = new BaseDiaClientTemporaire("proxywdl_test");
        public string Nom => baseDia.sBase;

        public BaseDiaClient()
        {
            // la terminologie par défaut d'une base DiaClient (le schéma n'en livre pas)
            Execute("INSERT INTO TERMINOLOGIE_DEFAUT (TERMI_CODE, TERMI_I_LANGUE, TERMI_SINGULIER, TERMI_PLURIEL) VALUES"
                + " ('ADRESSE', 5, 'Dossier', 'Dossiers'), ('COLLAB', 5, 'Collaborateur', 'Collaborateurs'), ('SOCIETE', 5, 'Cabinet', 'Cabinets')");
            Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet test');"
                + "INSERT INTO GENRE (GENRE_CODE, GENRE_LIBELLE, GENRE_B_CLIENT) VALUES ('CLI', 'Client', 1);"
                + "INSERT INTO COLLAB (COL_CODE, COL_NOM, COL_PRENOM, COL_EMAIL, SOC_CODE) VALUES (@c, 'Martin', 'Paul', 'paul.martin@cabinet.test', 'CAB')", ("@c", Collab));
        }

        /// <summary>
        /// Compte MySQL administrateur (les outils de base le veulent : acdsys...) qui est aussi un
        /// collaborateur de la base ; son mot de passe est son nom. Supprime l'efface.
        /// </summary>
        public string Administrateur()
        {
            administrateur = "acdsys" + Guid.NewGuid().ToString("N").Substring(0, 4);
            Execute("CREATE USER '" + administrateur + "'@'127.0.0.1' IDENTIFIED BY '" + administrateur + "'; GRANT ALL PRIVILEGES ON *.* TO '" + administrateur + "'@'127.0.0.1'");
            Execute("INSERT INTO COLLAB (COL_CODE, COL_NOM, COL_PRENOM, SOC_CODE) VALUES (@c, 'Systeme', 'Admin', 'CAB')", ("@c", administrateur.ToUpper()));
            return administrateur;
        }
        string administrateur;

        /// <summary>Un dossier (ADRESSE) client de ce code ; rend son ADR_ID.</summary>
        public long Dossier(string code, string nom = "Dossier test", string email = "")
        {
            Execute("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, ADR_EMAIL, SOC_CODE, GENRE_CODE) VALUES (@c, @n, @e, 'CAB', 'CLI')", ("@c", code), ("@n", nom), ("@e", email));
            return Convert.ToInt64(Valeur("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE = @c", ("@c", code)));
        }

        public void Parametre(string section, string entree, string valeur) =>
            Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES (@s, @e, @v)", ("@s", section), ("@e", entree), ("@v", valeur));

        public void Execute(string sql, params (string, object)[] valeurs) => Valeur(sql, valeurs);

        public object Valeur(string sql, params (string, object)[] valeurs) => baseDia.Scalaire(sql, valeurs);

        public void Supprime()
        {
            baseDia.Supprime();
            if (administrateur != null)
                BaseDiaClientTemporaire.ExecuteServeur("DROP USER IF EXISTS '" + administrateur + "'@'127.0.0.1'");
        }

        /// <summary>Un port TCP libre de 127.0.0.1, pour une doublure de service.</summary>
        public static int PortLibre()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Lance une doublure de stubs/ (python3 stubs/X/y.py --port PORT ...) et attend qu'elle
        /// écoute ; le processus est à arrêter par Kill.
        /// </summary>
        public static Process Doublure(string script, int port, string arguments = "")
        {
            string racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(racine, "stubs"))) racine = Path.GetDirectoryName(racine);
            var p = Process.Start(new ProcessStartInfo("python3", Path.Combine(racine, "stubs", script) + " --port " + port + " " + arguments) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            p.Kill();
            throw new Exception("La doublure " + script + " n'écoute pas sur le port " + port);
        }
    }
}
