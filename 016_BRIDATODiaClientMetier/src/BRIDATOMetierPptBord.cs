using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Métier pour accéder aux liaisons du tableau de bord de DIA
    /// </summary>
    public class BRIDATOMetierPptBord : BRIDATOMetierDia
    {
        /// <summary>
        /// A single table instance is shared by the CRUD methods below, while the liaison lookups
        /// each create their own instance on cnxDia.
        /// </summary>
        private BRIDATOTablePp_tbord tablePptBord;

        
        /// <summary>
        /// constructeur de l'objet BRIDATOMetierPptBord
        /// </summary>
        /// <param name="_cnx">instance sql de DIA</param>
        public BRIDATOMetierPptBord(BRIDATOBddDiaClientCnx _cnx): base(_cnx)
        {
            tablePptBord = new BRIDATOTablePp_tbord(_cnx);
        }
        /// <summary>
        /// Permet de récupérer les liaison du tableau de bord
        /// </summary>
        /// <param name="enrFiltre"></param>
        /// <returns></returns>
        public BRIDATOEnrPp_tbord[] recupPp_tbord(BRIDATOEnrPp_tbord enrFiltre)
        {
            List<BRIDATOEnrPp_tbord> liste = new List<BRIDATOEnrPp_tbord>();
            // The single filter is wrapped in an array so it can go through the same query path as
            // the multi-filter overload.
            liste.Add(enrFiltre);
            return tablePptBord.getPp_tbord(liste.ToArray());
        }

        /// <summary>
        /// Permet de récupérer les liaison du tableau de bord
        /// </summary>
        /// <param name="enrsFiltre"></param>
        /// <returns></returns>
        public BRIDATOEnrPp_tbord[] recupPp_tbord(BRIDATOEnrPp_tbord[] enrsFiltre)
        {
            return tablePptBord.getPp_tbord(enrsFiltre);
        }

        /// <summary>
        /// Permet de sauvegarder un engistrement
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public BRIDATOEnrPp_tbord sauvegardePp_tbord(BRIDATOEnrPp_tbord enr)
        {
            return tablePptBord.SauvegardeEnregistrement(enr);

        }

        /// <summary>
        /// Permet de supprimer un engistrement
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool SupprimePp_tbord(long Id)
        {
            return tablePptBord.supprime(Id);

        }

		/// <summary>
		/// Retourne la liaison iPaie
		/// </summary>
		/// <param name="dossier"></param>
		/// <returns></returns>
		public BRIDATOEnrPp_tbord RecupererLiaisoniPaie(BRIDATOEnrAdresse dossier)
		{
			// Origins 1 and 2 are both queried for the folder. If both exist, the first row
			// returned wins, and its order depends on getPp_tbord.
			List<BRIDATOEnrPp_tbord> liaisons = new List<BRIDATOEnrPp_tbord>
			{
				new BRIDATOEnrPp_tbord { idAdr = dossier.idId, iOrigine = 1 },
				new BRIDATOEnrPp_tbord { idAdr = dossier.idId, iOrigine = 2 }
			};
			// A null dossier throws before the query is run, because dossier.idId is read while
			// building the filters.
			BRIDATOEnrPp_tbord[] liaisonsBDD = new BRIDATOTablePp_tbord(cnxDia).getPp_tbord(liaisons.ToArray());
			if (liaisonsBDD.Length > 0)
			{
				return liaisonsBDD[0];
			}

			return null;
		}

		/// <summary>
		/// Retourne la liaison BRIDATO Paie
		/// </summary>
		/// <param name="adresseId"></param>
		/// <returns></returns>
		public BRIDATOEnrPp_tbord RecupererLiaisonBRIDATOPaie(long adresseId)
		{
			// Only origin 3 is looked up here, which is kept separate from the iPaie origins 1 and
			// 2.
			List<BRIDATOEnrPp_tbord> liaisons = new List<BRIDATOEnrPp_tbord>
			{
				new BRIDATOEnrPp_tbord { idAdr = adresseId, iOrigine = 3 }
			};
			BRIDATOEnrPp_tbord[] liaisonsBDD = new BRIDATOTablePp_tbord(cnxDia).getPp_tbord(liaisons.ToArray());
			if (liaisonsBDD.Length > 0)
			{
				// Only the first match is returned, and any other links with the same origin are
				// ignored.
				return liaisonsBDD[0];
			}

			return null;
		}
    }
}
