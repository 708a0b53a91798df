/*
 * Reads rows of BRIDATOEnrChpparam_liste, either for one CPLST_CODE_RUBRIQUE ordered by
 * CPLST_I_ORDRE, or grouped by rubrique code from the records already loaded.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableChpparam_liste : BRIDATOTable<BRIDATOEnrChpparam_liste>
    {
        public BRIDATOTableChpparam_liste(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableChpparam_liste(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrChpparam_liste);
        }

        public BRIDATOEnrChpparam_liste[] getChpParamListe(string cpadr_code)
        {
            // The code goes through outilSQL.Quote before it is added to the condition, and rows
            // come back ordered by CPLST_I_ORDRE.
            SQLSelectEnregistrements("CPLST_CODE_RUBRIQUE=" + outilSQL.Quote(cpadr_code), "CPLST_I_ORDRE");

            return enregistrements;
        }

        public Dictionary<string, List<BRIDATOEnrChpparam_liste>> RecupererChampsParamListeParRubrique()
        {
            // Groups the loaded records, without querying, by sCodeRubrique, with each group
            // ordered by iOrdre; with nothing loaded it returns null, not an empty dictionary.
            if (enregistrements.Length > 0)
            {
                var mesChampsParRubrique = enregistrements.GroupBy(T => T.sCodeRubrique).ToDictionary(g => g.Key, g => g.OrderBy(T => T.iOrdre).ToList());
                
                return mesChampsParRubrique;
            }

            return null;
        }
    }
}
