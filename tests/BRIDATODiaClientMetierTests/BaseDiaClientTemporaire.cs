using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Metier;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Base d'un test : créée à partir de 003 Schema/DiaClient.sql (ou d'un autre schéma copié sous
    /// Schema/) sur le MariaDB local (bash .ci/mariadb.sh), supprimée par Supprime.
    /// </summary>
    sealed class BaseDiaClientTemporaire
    {
        const string Serveur = "127.0.0.1", User = "bridato", Pass = "bridato";
        public readonly string sBase;

        public BaseDiaClientTemporaire(string prefixe, string schema = "DiaClient.sql", bool nomExact = false)
        {
            sBase = nomExact ? prefixe : prefixe + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", schema));
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand("CREATE DATABASE " + sBase, c).ExecuteNonQuery();
                c.ChangeDatabase(sBase);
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
        }

        public void Supprime()
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS " + sBase, c).ExecuteNonQuery();
            }
        }

        public object Scalaire(string sql)
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};database={sBase}"))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        public BRIDATOBddDiaClientCnx Connexion(string user = User, string pass = Pass)
        {
            var cnx = new BRIDATOBddDiaClientCnx(Serveur, sBase, user, pass);
            Assert.IsTrue(cnx.ConnectSystem(), cnx.err_DernierMsgErreur);
            return cnx;
        }
    }
}
