/*
 * Starts a local LDAP server with a shell script on a free port and points ProxyLdap at it through
 * the USERDNSDOMAIN and BRIDATO_LDAP_SERVEUR variables. It then runs one ordered scenario: the
 * connection made at construction, the administrator login, the schema install, linking an
 * account, searching linked accounts, unlinking, and reading the OU tree. The order matters
 * because the install fails until SetLoginAdmin has succeeded, and linking runs only after the
 * install. The finally block clears the variables, kills the server through its pid file and
 * deletes its data folder, so a retry starts on a fresh directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BRIDATO.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Annuaire du domaine (doublure stubs/Ldap : slapd au schéma et aux données d'un AD) :
    /// connexion de l'utilisateur courant, login administrateur, installation des attributs BRIDATO
    /// dans le schéma, liaison d'un compte à un collaborateur, recherche d'utilisateurs, arbre des OU.
    /// </summary>
    [TestClass()]
    public class ProxyLdapTests
    {
        const string Admin = "CN=Administrateur,CN=Users,DC=bridato,DC=local";

        [TestMethod()]
        public void AnnuaireLiaisonDUnCollaborateur()
        {
            // Sous Mono, fermer une liaison authentifiée (Novell.Directory.Ldap) lève parfois une
            // NullReferenceException, quand le thread de lecture s'arrête au même instant : le scénario
            // est rejoué sur un annuaire neuf ; une vraie panne échoue à chaque essai.
            for (int essai = 1; ; essai++)
            {
                // Only an AssertFailedException whose message holds the NullReferenceException
                // text is swallowed, and only on the first two attempts. On the third attempt, or
                // for any other failure, the exception leaves the test. The text comes from a
                // fresh NullReferenceException, so it matches the language the runtime uses.
                try
                {
                    // Scenario returns normally only when every assertion passed, and the return
                    // then leaves the endless loop.
                    Scenario();
                    return;
                }
                catch (AssertFailedException ex) when (essai < 3 && ex.Message.Contains(new NullReferenceException().Message))
                {
                }
            }
        }

        private static void Scenario()
        {
            int port = BaseDiaClient.PortLibre();
            // Climbs from the test binaries folder to the first parent that holds a stubs folder,
            // where the server start script lives.
            string racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(racine, "stubs"))) racine = Path.GetDirectoryName(racine);
            using (var p = Process.Start(new ProcessStartInfo("bash", Path.Combine(racine, "stubs", "Ldap", "start.sh") + " " + port) { UseShellExecute = false }))
            {
                // The script must return once the server runs. A nonzero exit code stops the test
                // before any proxy is built.
                p.WaitForExit();
                Assert.AreEqual(0, p.ExitCode, "slapd ne démarre pas");
            }
            // Both variables are set before new ProxyLdap(), because the asserts right after
            // construction already expect a connection to this server.
            Environment.SetEnvironmentVariable("USERDNSDOMAIN", "BRIDATO.LOCAL");
            Environment.SetEnvironmentVariable("BRIDATO_LDAP_SERVEUR", "127.0.0.1:" + port);
            try
            {
                var proxy = new ProxyLdap();
                Assert.IsTrue(proxy.IsLDAPAvailable);
                Assert.IsTrue(proxy.IsConnected);
                Assert.AreEqual("DC=bridato,DC=local", proxy.DomainDN);
                // The install is expected to fail before the administrator login.
                Assert.IsFalse(proxy.InstallBRIDATOLdap());
                Assert.IsTrue(proxy.SetLoginAdmin(Admin, "Admin-Ldap1"), proxy.errDernierMessageErreur);
                Assert.IsTrue(proxy.IsDomainAdmin("Administrateur"));
                Assert.IsFalse(proxy.IsDomainAdmin("jdupont"));
                Assert.IsTrue(proxy.InstallBRIDATOLdap(), proxy.errDernierMessageErreur);
                Assert.IsTrue(proxy.VerifBRIDATOLdap(), proxy.errDernierMessageErreur);

                string dn = proxy.GetDistinguishedName("jdupont");
                Assert.AreEqual("CN=Jean Dupont,OU=Paris,OU=Cabinet,DC=bridato,DC=local", dn);
                // Links the account. GetFirstPropertyByDN then reads the stored user name back
                // from the same entry.
                Assert.IsTrue(proxy.AssocieBRIDATOUser(dn, "BRIDATO", "secret", "127.0.0.1", "diaclient"), proxy.errDernierMessageErreur);
                Assert.AreEqual("BRIDATO", proxy.GetFirstPropertyByDN(dn, BRIDATOLdap.AZUSER));
                var filtre = new BRIDATOLdapFiltre();
                filtre.Filter.Add(BRIDATOLdapFiltre.PROP_CONTAIN_AZUSER);
                filtre.AddPropertyToLoad(BRIDATOLdap.AZUSER, BRIDATOLdap.AZBASE);
                // Single throws unless exactly one account carries the linked-user attribute, so
                // no other entry may match the filter.
                BRIDATOLdapUser lie = proxy.GetUsers(filtre).Single();
                Assert.AreEqual(dn, lie.GetDistinguishedName());
                Assert.AreEqual("diaclient", lie.GetFirstProperty(BRIDATOLdap.AZBASE));
                Assert.IsTrue(proxy.DissocieBRIDATOUser(dn), proxy.errDernierMessageErreur);
                // After unlinking, the same filter finds no account.
                Assert.AreEqual(0, proxy.GetUsers(filtre).Length);

                // Each WdTreePath joins the domain name and the OU names from the root down with
                // tab characters. IsSubsetOf lets the tree hold more entries than these four.
                CollectionAssert.IsSubsetOf(new[] { "bridato.local", "bridato.local\tCabinet", "bridato.local\tCabinet\tParis", "bridato.local\tCabinet\tLyon" },
                    proxy.GetOUTree().Select(T => T.WdTreePath).ToArray());
            }
            finally
            {
                Environment.SetEnvironmentVariable("USERDNSDOMAIN", null);
                Environment.SetEnvironmentVariable("BRIDATO_LDAP_SERVEUR", null);
                string rep = "/tmp/bridato-ldap-" + port;
                // The server folder is named after the port, so each run finds its own pid file.
                Process.Start("kill", File.ReadAllText(Path.Combine(rep, "slapd.pid")).Trim()).WaitForExit();
                // The short pause lets the stopped server release its files before the folder is
                // deleted.
                System.Threading.Thread.Sleep(500);
                Directory.Delete(rep, true);
            }
        }
    }
}
