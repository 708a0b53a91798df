/*
 * Serves terminology labels by code. The first request loads TERMINOLOGIE_DEFAUT rows for one
 * language, overlays labels from matching TERMINOLOGIE records, and caches the result in
 * dictterminologies, keyed by uppercased code. Later requests read only that dictionary, so the
 * language argument matters only on the first call, unless setCache has already supplied the
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.TalvoDor;


namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableTerminologie_defaut : BRIDATOTable<BRIDATOEnrTerminologie_defaut>
    {
        public Dictionary<string, BRIDATOTerminologie> dictterminologies;
        public BRIDATOTableTerminologie_defaut(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableTerminologie_defaut(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTerminologie_defaut);
        }
     

        /// <summary>
        /// Keys the given entries by their code exactly as passed: duplicate codes make
        /// ToDictionary throw, and lowercase codes are never found by getTerminologie, which
        /// uppercases its lookup key.
        /// </summary>
        public void setCache(BRIDATOTerminologie[] cache)
        {
            dictterminologies = cache.ToDictionary(T => T.code, T => T);
        }
        /// <summary>
        /// An unknown code yields a new entry whose labels are the code as passed: "client" gives
        /// code "CLIENT" with singular and plural "client".
        /// </summary>
        public BRIDATOTerminologie getTerminologie(string code, BRIDATOEnumTerminologieLangue langue = BRIDATOEnumTerminologieLangue.FRANCE)
        {
            initTerminologies(langue);

            BRIDATOTerminologie terminologie;
            if (dictterminologies.TryGetValue(code.ToUpper(), out terminologie))
            {
                return terminologie;
            }
            else
            {
                return new BRIDATOTerminologie(code.ToUpper(), code , code);
            }

        }
        private void initTerminologies(BRIDATOEnumTerminologieLangue langue = BRIDATOEnumTerminologieLangue.FRANCE)
        {
            if (dictterminologies == null)
            {
                // The dictionary is assigned before the query runs, so if loading throws it stays
                // empty and is not loaded again.
                dictterminologies = new Dictionary<string, BRIDATOTerminologie>();

                string sWhere = "TERMI_I_LANGUE=" + ((int)langue).ToString();
                
                SQLSelectEnregistrements(sWhere,"","");
                BRIDATOEnrTerminologie_defaut [] tDef = this.enregistrements;
                var tTerminologie = new BRIDATOTableTerminologie(this.cnx).getTerminologies(tDef);
                foreach (BRIDATOEnrTerminologie_defaut EnrDef in tDef)
                {
                    // Matching is exact and case-sensitive, and the first matching override wins.
                    var EnrTer = tTerminologie.Where(T => T.sCode == EnrDef.sCode).FirstOrDefault();
                    if (EnrTer == null)
                    { 
                        // Dictionary.Add throws if two default codes differ only in case.
                        dictterminologies.Add(EnrDef.sCode.ToUpper(), new BRIDATOTerminologie(EnrDef.sCode.ToUpper(), EnrDef.sSingulier, EnrDef.sPluriel));
                    }
                    else
                    {
                        dictterminologies.Add(EnrDef.sCode.ToUpper(), new BRIDATOTerminologie(EnrDef.sCode.ToUpper(), EnrTer.sSingulier, EnrTer.sPluriel));
                    }
                        
                }
                    
                
            }
        }
        public BRIDATOTerminologie[] getTerminologies(BRIDATOEnumTerminologieLangue langue = BRIDATOEnumTerminologieLangue.FRANCE)
        {
            initTerminologies(langue);
            return dictterminologies.Select(T => T.Value).ToArray();
        }
        /// <summary>
        /// Joins this table's checksum and the TERMINOLOGIE table's checksum with "!", so a change
        /// in either table changes the result.
        /// </summary>
        public string getChecksum()
        {
            string schk = base.getChecksum();
            BRIDATOTableTerminologie tterm = new BRIDATOTableTerminologie(cnx);
            return schk + "!" + tterm.getChecksum();
        }
    }
}
