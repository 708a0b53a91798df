using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Compte bancaire d'une société du cabinet ; celui par défaut porte l'IBAN des factures.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("BANQUE", false)]
    public class BRIDATOEnrBanque : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BQ_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sSocCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BQ_LIBELLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sLibelle = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BQ_IBAN", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 40)]
        private string private_sIban = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BQ_B_DEFAUT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private bool private_bDefaut = false;

        /// <summary>
        /// Ties the record to BRIDATOTableBanque, the table class used to load and save it.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBanque);
        }

        /// <summary>
        /// Only the id is printed, so records that still hold the default id of 0 all show "0".
        /// </summary>
        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                // Assigning the value already held records no history, so a no-op write does not
                // mark the record modified.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The name passed is the field's own, not the column's or the property's. Keep
                    // it in step if the field is renamed.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sSocCode
        {
            get
            {
                return this.private_sSocCode;
            }
            set
            {
                // Strings compare by value here. Null is not turned into "" as in
                // BRIDATOEnrCompte_externe, so assigning null stores null and counts as a change
                // from the empty default.
                if (value != this.private_sSocCode)
                {
                    this.private_sSocCode = value;
                    this.AjouteHistoriqueModification("private_sSocCode");
                }
            }
        }

        public string sLibelle
        {
            get
            {
                return this.private_sLibelle;
            }
            set
            {
                if (value != this.private_sLibelle)
                {
                    this.private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        public string sIban
        {
            get
            {
                return this.private_sIban;
            }
            set
            {
                if (value != this.private_sIban)
                {
                    this.private_sIban = value;
                    this.AjouteHistoriqueModification("private_sIban");
                }
            }
        }

        public bool bDefaut
        {
            get
            {
                return this.private_bDefaut;
            }
            set
            {
                // Setting the flag leaves the company's other accounts as they are.
                if (value != this.private_bDefaut)
                {
                    this.private_bDefaut = value;
                    this.AjouteHistoriqueModification("private_bDefaut");
                }
            }
        }
    }
}
