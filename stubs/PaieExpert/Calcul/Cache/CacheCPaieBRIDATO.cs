// Stand-in for BRIDATO.PaieExpert.Calcul.Cache.CacheCPaieBRIDATO of the payroll engine (vendor
// assembly): keeps in memory, per common payroll server, the contributions of the parameter base
// c_paieacd.
using System.Collections.Concurrent;
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Metier;
using MySqlConnector;

namespace BRIDATO.PaieExpert.Calcul.Cache
{
    public static class CacheCPaieBRIDATO
    {
        /// <summary>Une cotisation du paramétrage : taux en pourcentage du brut.</summary>
        internal sealed class Rubrique
        {
            public string Code;
            public string Libelle;
            public double TauxSalarial;
            public double TauxPatronal;
        }

        private static readonly ConcurrentDictionary<string, Rubrique[]> rubriques = new ConcurrentDictionary<string, Rubrique[]>();

        private static string Cle(BRIDATOBddDiaClientCnx cnx) => new BRIDATOMetierBddPaie(cnx).ServeurCommun;

        /// <summary>Charge (ou recharge) le paramétrage.</summary>
        public static void Precharger(BRIDATOBddDiaClientCnx cnx) => rubriques[Cle(cnx)] = Lire(cnx);

        /// <summary>Oublie le paramétrage chargé ; il sera relu au prochain usage.</summary>
        public static void Invalider(BRIDATOBddDiaClientCnx cnx) => rubriques.TryRemove(Cle(cnx), out _);

        internal static Rubrique[] Rubriques(BRIDATOBddDiaClientCnx cnx) => rubriques.GetOrAdd(Cle(cnx), _ => Lire(cnx));

        private static Rubrique[] Lire(BRIDATOBddDiaClientCnx cnxDia)
        {
            var liste = new List<Rubrique>();
            using (var cnx = new BRIDATOMetierBddPaie(cnxDia).ConnecterCPaie())
            using (var cmd = new MySqlCommand("SELECT RUB_CODE, RUB_LIBELLE, RUB_TAUX_SALARIAL, RUB_TAUX_PATRONAL FROM RUBRIQUE ORDER BY RUB_CODE", cnx.mySQlCnx))
            using (var lecteur = cmd.ExecuteReader())
            {
                while (lecteur.Read())
                    liste.Add(new Rubrique { Code = lecteur.GetString(0), Libelle = lecteur.GetString(1), TauxSalarial = lecteur.GetDouble(2), TauxPatronal = lecteur.GetDouble(3) });
            }
            return liste.ToArray();
        }
    }
}
