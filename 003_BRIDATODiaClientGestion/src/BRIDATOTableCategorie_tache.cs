/*
 * Reads CATEGORIE_TACHE records. Each query passes a WHERE fragment to SQLSelectEnregistrements
 * and then returns the inherited enregistrements array that this call fills.
 */
using BRIDATO.SQL;
using System;
using System.Data;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableCategorie_tache : BRIDATOTable<BRIDATOEnrCategorie_tache>
    {
        public BRIDATOEnrCategorie_tache[] recupCategories(string sCodeTache)
        {
            // Returns the categories for the given task code together with every category whose
            // task code is empty.
            SQLSelectEnregistrements("CATEGORIE_TACHE.TACHE_CODE = " + outilSQL.Quote(sCodeTache) + " OR CATEGORIE_TACHE.TACHE_CODE = ''");
            return enregistrements;
        }
        public BRIDATOEnrCategorie_tache recupCategorie(string sCode)
        {
            SQLSelectEnregistrements("CATEGORIE_TACHE.CATEG_CODE = " + outilSQL.Quote(sCode));
            // Returns null when nothing matches. When several rows match, only the first is
            // returned.
            if(enregistrements.Length == 0) { return null; }
            return enregistrements[0];
        }
        public BRIDATOTableCategorie_tache(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableCategorie_tache(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCategorie_tache);
        }
        public BRIDATOEnrTache[] taches
        {
            get
            {
                return getArrayTableLie("taches").Cast<BRIDATOEnrTache>().ToArray();
            }
        }
    }
}
