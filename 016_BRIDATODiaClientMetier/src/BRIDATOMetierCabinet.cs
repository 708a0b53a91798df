using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Cabinets (sociétés) de la base DiaClient.
    /// </summary>
    public class BRIDATOMetierCabinet : BRIDATOMetierDia
    {
        public BRIDATOMetierCabinet(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        public BRIDATOEnrSociete getCabinet(string sCode)
        {
            return new BRIDATOTableSociete(cnx).getSociéte(sCode);
        }

        public BRIDATOEnrSociete RecupererCabinet(string sCode)
        {
            return getCabinet(sCode);
        }

        /// <summary>
        /// Pour chaque cabinet autorisé : vrai si sa production comptable est sur un environnement
        /// (serveurs SQL de comptabilité).
        /// </summary>
        public Dictionary<string, bool> RecupererCodeCabinetAvecComptaSQL()
        {
            return new BRIDATOTableSociete(cnx).getlistesocieteautorisé().ToDictionary(T => T.sCode, T => !string.IsNullOrEmpty(T.sEnvProdcpta));
        }
    }
}
