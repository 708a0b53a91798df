using System;
using BRIDATO.DiaClient.Gestion.GED.Filtre;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre de recherche des documents GED : recherche avancée, plans de classement,
    /// documents spécifiques, texte, nombre et ordre des documents, et données à charger avec eux.
    /// Sérialisable : ProxyGed le conserve par BinaryFormatter.
    /// </summary>
    [Serializable()]
    public class BRIDATOGedFiltre
    {
        /// <summary>Charge les critères des documents trouvés.</summary>
        public bool Criteres;
        /// <summary>Charge le plan de classement des documents trouvés.</summary>
        public bool Arborescence;
        /// <summary>Nombre maximum de documents (0 : pas de limite).</summary>
        public int nbDoc;
        /// <summary>Ordre des documents (ORDER BY), vide pour l'ordre par défaut.</summary>
        public string orderBy = "";
        /// <summary>Texte recherché dans le mémo (DOC_MEMO) des documents.</summary>
        public string sRechercheTexte;

        public BRIDATOGedFiltreAvance filtreAvance;
        /// <summary>Filtre de l'arborescence par critères des plans de classement.</summary>
        public BRIDATOGedFiltreCriterePlanDeClassement filtrePlanDeClassement;
        /// <summary>Filtre par plans de classement choisis (avec ou sans leurs sous-rubriques).</summary>
        public BRIDATOGedFiltrePlanDeClassement filtrePDC;
        public BRIDATOGedFiltreSpecifique filtreSpecifique;

        /// <summary>True si la recherche avancée porte sur des critères de documents.</summary>
        internal bool isFiltreAvecCritere()
        {
            return filtreAvance != null && filtreAvance.filtreCritere != null && filtreAvance.filtreCritere.criteres != null && filtreAvance.filtreCritere.criteres.Length > 0;
        }

        /// <summary>True si un texte est recherché dans les mémos des documents.</summary>
        internal bool isFiltreFullText()
        {
            return !String.IsNullOrEmpty(sRechercheTexte);
        }

        /// <summary>Conditions SQL du filtre, chacune commençant par " AND ".</summary>
        internal string getConditionSQL(BRIDATOBddCnx cnx)
        {
            string sSQL = "";
            if (filtreAvance != null)
                sSQL += filtreAvance.getConditionSQL(cnx);
            if (filtrePDC != null)
                sSQL += filtrePDC.getConditionSQL(cnx);
            if (filtreSpecifique != null)
                sSQL += filtreSpecifique.getConditionSQL(cnx);
            if (isFiltreFullText())
                sSQL += " AND DOC_MEMO.DOC_MEMO_TEXT LIKE " + new BRIDATOChaineSQL(cnx).Quote("%" + sRechercheTexte + "%");
            return sSQL;
        }

        internal string getOrderBy()
        {
            return orderBy ?? "";
        }

        internal string getLimit()
        {
            return nbDoc > 0 ? "LIMIT " + nbDoc.ToString() : "";
        }
    }
}
