/*
 * Reads email log rows for an address: countEmail groups them by EML_I_BOITE and maps the box
 * codes to received and sent counts, and isExist tells whether a given address and blob pair has a
 * row.
 */
using System;
using BRIDATO.SQL;
using static BRIDATO.DiaClient.Gestion.BRIDATOGedRacineEmail;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Gestion
{



    internal class BRIDATOTableEmail_log : BRIDATOTable<BRIDATOEnrEmail_log>
    {
        public Dictionary<BRIDATOGedRacineEmailBoite, int> countEmail(long iadr)
           {
            var rv = new Dictionary<BRIDATOGedRacineEmailBoite, int>();
            // Each key holds the grouped column values, so Key[0] is the box code. Codes other
            // than "1" and "2" are left out, and a box with no rows is absent from the dictionary
            // rather than counted as 0.
            foreach (var kvp in SQLCompte(new string[] { "EML_I_BOITE" }, "ADR_ID=" + iadr.ToString(), "*"))
            {
                switch (kvp.Key[0])
                {
                    case "1":
                        rv.Add(BRIDATOGedRacineEmailBoite.ELEMENTS_RECUS, (int)kvp.Value);
                        break;
                    case "2":
                        rv.Add(BRIDATOGedRacineEmailBoite.ELEMENTS_ENVOYES, (int)kvp.Value);
                        break;
                }

            }
            return rv;
        }

       public bool isExist(long adrid,long blobid)
        {
            // The select fills enregistrements, and the result is true when at least one row
            // matches.
            SQLSelectEnregistrements("ADR_ID="+adrid.ToString() + " AND DOCBLOB_ID="+blobid.ToString());
            return this.premierEnregistrementExist();
        }

        #region "initialisations"


        public BRIDATOTableEmail_log(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableEmail_log(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEmail_log);
        }



        #endregion
    }

}
