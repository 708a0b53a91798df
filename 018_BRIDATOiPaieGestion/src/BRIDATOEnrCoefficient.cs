/*
 * Maps the COEFFICIENT table to BRIDATOEnrCoefficient, a row with a code key and a label both held
 * as VARCHAR. BRIDATOTableCoefficient is the table type that loads and saves these rows. The
 * record and table types name each other through getTypeBRIDATOTable and getTypeEnregistrement.
 * Setters normalise null to "", skip unchanged values and report changes to
 * AjouteHistoriqueModification.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.iPaie;
using BRIDATO.Util;


namespace BRIDATO.iPaie.Gestion
{
    //---------------------------------------------
    // TABLE  COEFFICIENT
    //---------------------------------------------

   

    class BRIDATOTableCoefficient : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCoefficient>
    {
        public BRIDATOTableCoefficient(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Reached only when barchive is given explicitly; a plain one-argument call resolves to
        /// the public constructor, which passes false.
        /// </summary>
        internal BRIDATOTableCoefficient(BRIDATOBddCnx bddcnx, bool barchive = false)
            :base(bddcnx, barchive)
        {

        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCoefficient);
        }
    }

    //---------------------------------------------
    // ENREGISTREMENT DE LA TABLE  COEFFICIENT
    //---------------------------------------------
    [BRIDATO.SQL.BRIDATOAttributTableBdd("COEFFICIENT", false, false)]
    public class BRIDATOEnrCoefficient : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("COEF_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.VARCHAR, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("COEF_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.VARCHAR, 0)]
        private string private_sLibelle = "";



        public BRIDATOEnrCoefficient()
            : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCoefficient);
        }

        public override string ToString()
        {
            // The code is already a string, so ToString returns it as it is, which is "" for a new
            // record.
            return this.private_sCode.ToString();	 
        }

        public string sCode
        {
            get { return this.private_sCode; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                // A code of any length is stored; only the label setter truncates.
                if (value != private_sCode)
                {
                    private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sLibelle
        {
            get { return this.private_sLibelle; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sLibelle)
                {
                    // Caps the label at 100 characters, so a 101-character label keeps its first
                    // 100.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);

                    }


                    private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

    
    }
}
