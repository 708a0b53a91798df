using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre des types de dépôt iDepot (TYPE_IDEPOT).
    /// </summary>
    public class BRIDATOFiltreType_idepot
    {
        /// <summary>Id du type (0 : tous).</summary>
        public long Type;
        /// <summary>Seulement le type par défaut (TIDEPOT_B_DEFAUT).</summary>
        public bool TypeParDefaut;
        /// <summary>Seulement ces familles (TIDEPOT_I_TYPE).</summary>
        public List<BRIDATOEnumFamilleType> Familles;
        /// <summary>Clause LIMIT de la requête, vide pour tous.</summary>
        public string Limit = "";
        /// <summary>Seulement les types ouverts aux dossiers (pas réservés aux collaborateurs).</summary>
        public bool Dossier;

        /// <summary>Condition SQL du filtre, "1" quand il ne restreint rien.</summary>
        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            string condition = "1";
            if (Type > 0)
                condition += " AND TYPE_IDEPOT.TIDEPOT_ID=" + Type.ToString();
            if (TypeParDefaut)
                condition += " AND TYPE_IDEPOT.TIDEPOT_B_DEFAUT=1";
            if (Dossier)
                condition += " AND TYPE_IDEPOT.TIDEPOT_B_COLLAB=0";
            if (Familles != null && Familles.Count > 0)
                condition += " AND " + chaineSQL.construitConditionIn(Familles.Select(T => (long)T).ToArray(), "TYPE_IDEPOT.TIDEPOT_I_TYPE");
            return condition;
        }
    }
}
