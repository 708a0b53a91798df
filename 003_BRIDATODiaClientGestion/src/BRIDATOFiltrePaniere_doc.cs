using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre des documents du panier iDepot (PANIERE_DOC).
    /// </summary>
    public class BRIDATOFiltrePaniere_doc
    {
        /// <summary>Dossier des documents (0 : tous).</summary>
        public long adrId;
        /// <summary>Inclut les documents déjà pris en compte (traités) ; sinon seulement ceux en attente.</summary>
        public bool bAvecPrisEnCompte;
        /// <summary>Seulement les factures saisies par le client (PDOC_I_AVAC).</summary>
        public bool bFactureSaisieClient;
        /// <summary>Type de dépôt (0 : tous).</summary>
        public long idtypeIdepot;
        /// <summary>Seulement ces familles de type de dépôt.</summary>
        public List<BRIDATOEnumFamilleType> familles;
        /// <summary>Bornes de la date de dépôt (AAAAMMJJ), vides pour aucune.</summary>
        public string DateDepotMinimale;
        public string DateDepotMaximale;

        /// <summary>Condition SQL du filtre, "1" quand il ne restreint rien.</summary>
        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            string condition = "1";
            if (adrId > 0)
                condition += " AND PANIERE_DOC.ADR_ID=" + adrId.ToString();
            if (!bAvecPrisEnCompte)
                condition += " AND PANIERE_DOC.PDOC_DATE_TRAITEMENT=" + chaineSQL.Quote("");
            if (bFactureSaisieClient)
                condition += " AND PANIERE_DOC.PDOC_I_AVAC=1";
            if (idtypeIdepot > 0)
                condition += " AND PANIERE_DOC.TIDEPOT_ID=" + idtypeIdepot.ToString();
            if (familles != null && familles.Count > 0)
                condition += " AND " + chaineSQL.construitConditionIn(familles.Select(T => (long)T).ToArray(), "TYPE_IDEPOT.TIDEPOT_I_TYPE");
            if (!string.IsNullOrEmpty(DateDepotMinimale))
                condition += " AND PANIERE_DOC.PDOC_DATE_DEPOT>=" + chaineSQL.Quote(DateDepotMinimale);
            if (!string.IsNullOrEmpty(DateDepotMaximale))
                condition += " AND PANIERE_DOC.PDOC_DATE_DEPOT<=" + chaineSQL.Quote(DateDepotMaximale);
            return condition;
        }
    }
}
