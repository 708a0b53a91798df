using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySqlConnector;

namespace BRIDATOParamServiceTests
{
    /// <summary>
    /// Base DiaClient de test (Schema/DiaClient.sql de 003) sur le MariaDB local (bash .ci/mariadb.sh) :
    /// un collaborateur, qui se connecte avec son propre compte MySQL, et l'environnement de paie PROD
    /// sur ce serveur. Les fenêtres sont menées par leurs propres méthodes.
    /// </summary>
    static class BaseDiaClientTest
    {
        public const string Serveur = "127.0.0.1", MdpCollab = "mdpcollab", Environnement = "PROD";
        const string Admin = "server=127.0.0.1;user=bridato;password=bridato";
        public static string Base, Collab;

        public static void Creer()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            Base = "dlg_test_" + id;
            Collab = "c" + id;
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "DiaClient.sql"));
            using (var c = new MySqlConnection(Admin))
            {
                c.Open();
                new MySqlCommand("CREATE DATABASE " + Base, c).ExecuteNonQuery();
                c.ChangeDatabase(Base);
                string delimiteur = ";";
                var instruction = new StringBuilder();
                foreach (string ligne in script.Split('\n'))
                {
                    Match m = Regex.Match(ligne, @"^DELIMITER\s+(\S+)");
                    if (m.Success) { delimiteur = m.Groups[1].Value; continue; }
                    if (ligne.TrimStart().StartsWith("--")) continue;
                    instruction.AppendLine(ligne);
                    string texte = instruction.ToString().TrimEnd();
                    if (texte.EndsWith(delimiteur))
                    {
                        new MySqlCommand(texte.Substring(0, texte.Length - delimiteur.Length), c).ExecuteNonQuery();
                        instruction.Clear();
                    }
                }
                var cmd = new MySqlCommand("INSERT INTO COLLAB (COL_CODE, COL_NOM) VALUES (@c, 'Test');" +
                    "INSERT INTO ENVIRONNEMENT (ENV_CODE, ENV_SRVDATA_ACDPAIE) VALUES (@e, @s);", c);
                cmd.Parameters.AddWithValue("@c", Collab);
                cmd.Parameters.AddWithValue("@e", Environnement);
                cmd.Parameters.AddWithValue("@s", Serveur);
                cmd.ExecuteNonQuery();
                // Le compte MySQL du collaborateur sert de compte système (016 RecupCompteSystem) :
                // la fenêtre de paie le contrôle sur la base "mysql" du serveur de l'environnement.
                new MySqlCommand($"CREATE USER '{Collab}'@'%' IDENTIFIED BY '{MdpCollab}'; GRANT ALL ON {Base}.* TO '{Collab}'@'%'; GRANT SELECT ON mysql.* TO '{Collab}'@'%'", c).ExecuteNonQuery();
            }
        }

        public static void Supprimer()
        {
            using (var c = new MySqlConnection(Admin))
            {
                c.Open();
                new MySqlCommand($"DROP DATABASE IF EXISTS {Base}; DROP USER IF EXISTS '{Collab}'@'%'", c).ExecuteNonQuery();
            }
        }

        /// <summary>Saisie de connexion du collaborateur dans la fenêtre.</summary>
        public static void SaisirConnexion(Form f)
        {
            Champ<TextBox>(f, "tbCodeCollab").Text = Collab;
            Champ<TextBox>(f, "tbMotDePasse").Text = MdpCollab;
            Champ<TextBox>(f, "tbServeur").Text = Serveur;
            Champ<TextBox>(f, "tbBase").Text = Base;
        }

        public static T Champ<T>(Form f, string nom) =>
            (T)f.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        /// <summary>Clic sur le bouton Valider de la fenêtre de base.</summary>
        public static void Valider(Form f) =>
            typeof(BRIDATOParamService.BRIDATOParamServiceBaseForm).GetMethod("btnValider_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { null, EventArgs.Empty });
    }
}
