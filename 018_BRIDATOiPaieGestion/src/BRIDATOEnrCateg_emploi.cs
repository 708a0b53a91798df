/*
 * Maps the CATEG_EMPLOI reference table, which ACTIVITE.CATEG_CODE points at.
 * BRIDATOTableCateg_emploi is the table type, and each row is a BRIDATOEnrCateg_emploi holding a
 * code key and a label; the two types name each other. Setters turn null into "", ignore equal
 * values and log changes through AjouteHistoriqueModification.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.iPaie;
using BRIDATO.Util;


namespace BRIDATO.iPaie.Gestion
{
    //---------------------------------------------
    // TABLE  CATEG_EMPLOI
    //---------------------------------------------

   

    class BRIDATOTableCateg_emploi : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCateg_emploi>
    {
        /// <summary>
        /// With only a connection argument, C# picks this overload, so barchive is false; the
        /// internal overload runs only when barchive is passed.
        /// </summary>
        public BRIDATOTableCateg_emploi(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableCateg_emploi(BRIDATOBddCnx bddcnx, bool barchive = false)
            :base(bddcnx, barchive)
        {

        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCateg_emploi);
        }
    }

    //---------------------------------------------
    // ENREGISTREMENT DE LA TABLE  CATEG_EMPLOI
    //---------------------------------------------
    [BRIDATO.SQL.BRIDATOAttributTableBdd("CATEG_EMPLOI", false, false)]
    public class BRIDATOEnrCateg_emploi : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// Key column. ToString returns this code unchanged, and sCode stores it with no length
        /// cap.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CATEG_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.NVARCHAR, 0)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("CATEG_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.CHAR, 0)]
        private string private_sLibelle = "";



        public BRIDATOEnrCateg_emploi()
            : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCateg_emploi);
        }

        public override string ToString()
        {
            return this.private_sCode.ToString();	 
        }

        public string sCode
        {
            get { return this.private_sCode; }
            set
            {

                // Null and empty both map to "", so clearing a new record's empty code with null
                // compares equal and logs nothing.
                if (string.IsNullOrEmpty(value))
                { value = ""; }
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
                    // Only the label is capped: text over 100 characters keeps its first 100, so a
                    // 130-character label becomes 100.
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
