using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using ProxyWdl;

namespace ProxyWdlExemple
{
    /// <summary>
    /// Joue la part de l'hôte WinDev : crée un proxy, le connecte à la base DiaClient du MariaDB
    /// local, choisit le dossier en cours et appelle les proxies.
    /// Usage : mono ProxyWdlExemple.exe [BASE [ADR_ID PLA_ID]]
    /// Sans BASE, la base proxywdl_exemple est (re)créée depuis Schema/DiaClient.sql avec le
    /// collaborateur du compte MySQL, un dossier, un rendez-vous du collaborateur et une alarme échue.
    /// </summary>
    static class Program
    {
        const string Serveur = "127.0.0.1", User = "bridato", Pass = "bridato";

        static int Main(string[] args)
        {
            string sBase = args.Length > 0 ? args[0] : CreeBase("proxywdl_exemple");
            long adrId = args.Length > 2 ? long.Parse(args[1]) : 1;
            long plaId = args.Length > 2 ? long.Parse(args[2]) : 1;

            ProxyPlanning planning = new ProxyPlanning(User, Pass, Serveur, sBase);
            planning.evetrace += Console.WriteLine;
            if (!planning.isConnecte())
            {
                Console.Error.WriteLine("Connexion impossible à " + sBase + " : " + planning.errDernierMessageErreur);
                return 1;
            }
            planning.SetAdrId(adrId);
            Console.WriteLine(planning.getICSFromPLAID(plaId));
            planning.Quit();

            ProxyAlarme alarme = new ProxyAlarme(User, Pass, Serveur, sBase);
            Console.WriteLine("Alarmes échues de " + User + " : " + alarme.getNbAlarme());
            alarme.Quit();
            return 0;
        }

        static string CreeBase(string sBase)
        {
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "DiaClient.sql"));
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS " + sBase + "; CREATE DATABASE " + sBase, c).ExecuteNonQuery();
                c.ChangeDatabase(sBase);
                // Le script est celui du client mariadb : DELIMITER y change le séparateur.
                string delimiteur = ";";
                var instruction = new StringBuilder();
                foreach (string ligne in script.Split('\n'))
                {
                    Match m = Regex.Match(ligne, @"^DELIMITER\s+(\S+)");
                    if (m.Success) { delimiteur = m.Groups[1].Value; continue; }
                    if (ligne.TrimStart().StartsWith("--")) continue;
                    instruction.AppendLine(ligne);
                    string texte = instruction.ToString().TrimEnd();
                    if (!texte.EndsWith(delimiteur)) continue;
                    new MySqlCommand(texte.Substring(0, texte.Length - delimiteur.Length), c).ExecuteNonQuery();
                    instruction.Clear();
                }
                new MySqlCommand("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet exemple');"
                    + "INSERT INTO COLLAB (COL_CODE, COL_NOM, COL_PRENOM, SOC_CODE) VALUES (@col, 'Martin', 'Paul', 'CAB');"
                    + "INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, SOC_CODE) VALUES (1, 'EXEMPLE', 'Dossier exemple', 'CAB');"
                    + "INSERT INTO PLANNING (PLA_ID, PLA_DATE_DEB, PLA_HEURE_DEB, PLA_DATE_FIN, PLA_HEURE_FIN, PLA_OBJET, PLA_LIEU)"
                    + " VALUES (1, '20250102', '0900', '20250102', '1000', 'Bilan', 'Cabinet');"
                    + "INSERT INTO PLANNING_COLLAB (PLA_ID, COL_CODE) VALUES (1, @col);"
                    + "INSERT INTO ALARME (ALARME_DATE, ALARME_HEURE, COL_CODE, ADR_ID) VALUES ('20250101', '0800', @col, 1)", c)
                { Parameters = { new MySqlParameter("@col", User.ToUpper()) } }.ExecuteNonQuery();
            }
            Console.WriteLine("Base " + sBase + " créée.");
            return sBase;
        }
    }
}
