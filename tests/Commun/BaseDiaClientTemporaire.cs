using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace BRIDATOTests.Commun
{
    /// <summary>
    /// Base d'un test : créée à partir de 003 Schema/DiaClient.sql (ou d'un autre schéma copié sous
    /// Schema/) sur le MariaDB local (bash .ci/mariadb.sh), supprimée par Supprime. Fichier partagé
    /// par les projets de test qui le lient (Compile Include="../Commun/BaseDiaClientTemporaire.cs").
    /// </summary>
    sealed partial class BaseDiaClientTemporaire
    {
        public const string Serveur = "127.0.0.1", User = "bridato", Pass = "bridato";
        public readonly string sBase;

        public BaseDiaClientTemporaire(string prefixe, string schema = "DiaClient.sql", bool nomExact = false)
        {
            sBase = nomExact ? prefixe : prefixe + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand("CREATE DATABASE " + sBase, c).ExecuteNonQuery();
                c.ChangeDatabase(sBase);
                ChargeScript(c, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", schema)));
            }
        }

        /// <summary>
        /// Exécute un script du client mariadb sur la connexion : une ligne DELIMITER y change le
        /// séparateur des instructions, les lignes de commentaire "--" sont sautées.
        /// </summary>
        public static void ChargeScript(MySqlConnection c, string script)
        {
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
        }

        /// <summary>Instruction(s) sur le serveur, hors de toute base (comptes, bases annexes).</summary>
        public static void ExecuteServeur(string sql)
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        public void Supprime() => ExecuteServeur("DROP DATABASE IF EXISTS " + sBase);

        public void Execute(string sql, params (string, object)[] valeurs)
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};database={sBase}"))
            using (var cmd = new MySqlCommand(sql, c))
            {
                c.Open();
                foreach (var (nom, val) in valeurs) cmd.Parameters.AddWithValue(nom, val);
                cmd.ExecuteNonQuery();
            }
        }

        public object Scalaire(string sql, params (string, object)[] valeurs)
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};database={sBase}"))
            using (var cmd = new MySqlCommand(sql, c))
            {
                c.Open();
                foreach (var (nom, val) in valeurs) cmd.Parameters.AddWithValue(nom, val);
                return cmd.ExecuteScalar();
            }
        }
    }
}
