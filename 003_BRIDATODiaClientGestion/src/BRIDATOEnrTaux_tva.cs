using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Taux de TVA en vigueur par code TVA client et code TVA prestation, avec ses comptes et sa date de validité.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("TAUX_TVA", false)]
    public class BRIDATOEnrTaux_tva : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TXTVA_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        /// <summary>
        /// The client and service VAT codes together select the rate. This class does not make that
        /// pair unique.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TVACLI_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sTvacliCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TVAPREST_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sTvaprestCode = "";
        /// <summary>
        /// decimal != ignores scale. Changing 20.0 to 20.00 is not a change, and the old scale is
        /// kept.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TXTVA_M_TAUX", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rTaux = 0;
        /// <summary>
        /// The validity date is a string, not a DateTime. Equality and any ordering are textual,
        /// and its format is not checked here.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TXTVA_DATE_VALID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 8)]
        private string private_dDateValid = "";
        /// <summary>
        /// TXTVA_COMPTE and TXTVA_COMPTE_DED are separate columns, set independently of each other
        /// and of the rate.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TXTVA_COMPTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 20)]
        private string private_sCompte = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TXTVA_COMPTE_DED", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 20)]
        private string private_sCompteDed = "";

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTaux_tva);
        }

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
                // A same-value assignment records nothing. Only a differing value passes the field
                // name to AjouteHistoriqueModification, in every setter below.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sTvacliCode
        {
            get
            {
                return this.private_sTvacliCode;
            }
            set
            {
                if (value != this.private_sTvacliCode)
                {
                    this.private_sTvacliCode = value;
                    this.AjouteHistoriqueModification("private_sTvacliCode");
                }
            }
        }

        public string sTvaprestCode
        {
            get
            {
                return this.private_sTvaprestCode;
            }
            set
            {
                if (value != this.private_sTvaprestCode)
                {
                    this.private_sTvaprestCode = value;
                    this.AjouteHistoriqueModification("private_sTvaprestCode");
                }
            }
        }

        public decimal rTaux
        {
            get
            {
                return this.private_rTaux;
            }
            set
            {
                if (value != this.private_rTaux)
                {
                    this.private_rTaux = value;
                    this.AjouteHistoriqueModification("private_rTaux");
                }
            }
        }

        public string dDateValid
        {
            get
            {
                return this.private_dDateValid;
            }
            set
            {
                if (value != this.private_dDateValid)
                {
                    this.private_dDateValid = value;
                    this.AjouteHistoriqueModification("private_dDateValid");
                }
            }
        }

        public string sCompte
        {
            get
            {
                return this.private_sCompte;
            }
            set
            {
                if (value != this.private_sCompte)
                {
                    this.private_sCompte = value;
                    this.AjouteHistoriqueModification("private_sCompte");
                }
            }
        }

        public string sCompteDed
        {
            get
            {
                return this.private_sCompteDed;
            }
            set
            {
                if (value != this.private_sCompteDed)
                {
                    this.private_sCompteDed = value;
                    this.AjouteHistoriqueModification("private_sCompteDed");
                }
            }
        }
    }
}
