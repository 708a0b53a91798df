// Part of the payroll engine stand-in (BRIDATO.PaieExpert, vendor assembly): reads and writes the
// monthly grids (type "TM": monthly processing, "HRS": hours) of a file's payroll base
// (COLONNE_MENSUELLE, VALEUR_MENSUELLE, contracts of CONTRAT by establishment).
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using MySqlConnector;

namespace BRIDATO.PaieExpert.Calcul.TraitementMensuel
{
    internal static class GrilleMensuelle
    {
        internal const string TypeTraitementMensuel = "TM";
        internal const string TypeHeures = "HRS";

        private static MySqlCommand Commande(BRIDATOBddMySQLCnx cnx, string sql, params (string nom, object valeur)[] parametres)
        {
            var cmd = new MySqlCommand(sql, cnx.mySQlCnx);
            foreach (var p in parametres)
                cmd.Parameters.AddWithValue(p.nom, p.valeur);
            return cmd;
        }

        /// <summary>Liste de paramètres @prefixe0, @prefixe1... pour une clause IN.</summary>
        private static string ListeIn(MySqlCommand cmd, string prefixe, IEnumerable<long> valeurs)
        {
            var noms = valeurs.Select((v, i) => { cmd.Parameters.AddWithValue("@" + prefixe + i, v); return "@" + prefixe + i; }).ToList();
            return noms.Count == 0 ? "NULL" : string.Join(",", noms);
        }

        internal static long[] ContratsEtablissements(BRIDATOBddMySQLCnx cnx, int[] idsEtab)
        {
            using (var cmd = Commande(cnx, ""))
            {
                cmd.CommandText = "SELECT CTT_ID FROM CONTRAT WHERE ETAB_ID IN (" + ListeIn(cmd, "e", idsEtab.Select(i => (long)i)) + ") ORDER BY CTT_ID";
                var ids = new List<long>();
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) ids.Add(r.GetInt64(0));
                return ids.ToArray();
            }
        }

        internal static List<LigneMensuelle> Lire(BRIDATOBddMySQLCnx cnx, string type, long[] contrats, string periode)
        {
            var lignes = contrats.Select(c => new LigneMensuelle { IdContrat = c }).ToList();
            using (var cmd = Commande(cnx, "", ("@type", type), ("@periode", periode)))
            {
                cmd.CommandText = "SELECT CTT_ID, COL_CODE, VM_VALEUR FROM VALEUR_MENSUELLE WHERE VM_TYPE=@type AND VM_PERIODE=@periode AND CTT_ID IN (" + ListeIn(cmd, "c", contrats) + ")";
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) lignes.First(l => l.IdContrat == r.GetInt64(0)).Valeurs[r.GetString(1)] = r.GetDouble(2);
            }
            return lignes;
        }

        /// <summary>Enregistre les valeurs des lignes des contrats donnés ; rend les contrats enregistrés.</summary>
        internal static long[] Ecrire(BRIDATOBddMySQLCnx cnx, string type, IEnumerable<LigneMensuelle> lignes, long[] contrats, string periode)
        {
            var enregistres = new List<long>();
            foreach (var ligne in lignes.Where(l => contrats.Contains(l.IdContrat)))
            {
                foreach (var v in ligne.Valeurs)
                    using (var cmd = Commande(cnx, "REPLACE INTO VALEUR_MENSUELLE (VM_TYPE, CTT_ID, VM_PERIODE, COL_CODE, VM_VALEUR) VALUES (@type, @ctt, @periode, @code, @valeur)",
                        ("@type", type), ("@ctt", ligne.IdContrat), ("@periode", periode), ("@code", v.Key), ("@valeur", v.Value)))
                        cmd.ExecuteNonQuery();
                enregistres.Add(ligne.IdContrat);
            }
            return enregistres.ToArray();
        }

        /// <summary>Valeurs d'un contrat pour la période, avec le libellé de leur colonne.</summary>
        internal static List<(string Code, string Libelle, double Valeur)> ValeursContrat(BRIDATOBddMySQLCnx cnx, string type, long idContrat, string periode)
        {
            var valeurs = new List<(string, string, double)>();
            using (var cmd = Commande(cnx, "SELECT V.COL_CODE, IFNULL(C.COL_LIBELLE, V.COL_CODE), V.VM_VALEUR FROM VALEUR_MENSUELLE V LEFT JOIN COLONNE_MENSUELLE C ON C.COL_TYPE=V.VM_TYPE AND C.COL_CODE=V.COL_CODE " +
                "WHERE V.VM_TYPE=@type AND V.CTT_ID=@ctt AND V.VM_PERIODE=@periode ORDER BY C.COL_I_ORDRE, V.COL_CODE", ("@type", type), ("@ctt", idContrat), ("@periode", periode)))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) valeurs.Add((r.GetString(0), r.GetString(1), r.GetDouble(2)));
            return valeurs;
        }

        /// <summary>Colonnes communes à tous les établissements et propres à ceux donnés.</summary>
        internal static List<(string Code, string Libelle, int Ordre, long IdEtablissement)> Colonnes(BRIDATOBddMySQLCnx cnx, string type, int[] idsEtab)
        {
            var colonnes = new List<(string, string, int, long)>();
            using (var cmd = Commande(cnx, "", ("@type", type)))
            {
                cmd.CommandText = "SELECT COL_CODE, COL_LIBELLE, COL_I_ORDRE, ETAB_ID FROM COLONNE_MENSUELLE WHERE COL_TYPE=@type AND (ETAB_ID=0 OR ETAB_ID IN (" + ListeIn(cmd, "e", idsEtab.Select(i => (long)i)) + ")) ORDER BY COL_I_ORDRE, COL_CODE";
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) colonnes.Add((r.GetString(0), r.GetString(1), r.GetInt32(2), r.GetInt64(3)));
            }
            return colonnes;
        }

        internal static void EcrireColonne(BRIDATOBddMySQLCnx cnx, string type, string code, string libelle, int ordre, long idEtab)
        {
            using (var cmd = Commande(cnx, "REPLACE INTO COLONNE_MENSUELLE (COL_TYPE, COL_CODE, COL_LIBELLE, COL_I_ORDRE, ETAB_ID) VALUES (@type, @code, @libelle, @ordre, @etab)",
                ("@type", type), ("@code", code), ("@libelle", libelle ?? ""), ("@ordre", ordre), ("@etab", idEtab)))
                cmd.ExecuteNonQuery();
        }

        /// <summary>Met à calculer le bulletin de la période de chaque contrat (créé au besoin).</summary>
        internal static void DemanderCalculBulletins(BRIDATOBddMySQLCnx cnx, long[] contrats, string periode)
        {
            foreach (var ctt in contrats)
                using (var cmd = Commande(cnx, "INSERT INTO BULLETIN (CTT_ID, BUL_PERIODE, BUL_I_ETAT) VALUES (@ctt, @periode, 0) ON DUPLICATE KEY UPDATE BUL_I_ETAT=0",
                    ("@ctt", ctt), ("@periode", periode)))
                    cmd.ExecuteNonQuery();
        }
    }
}
