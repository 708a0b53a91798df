using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Facture d'honoraires émise par le cabinet à un dossier : en-tête, adresse de facturation et totaux.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("FACTURE", false)]
    public class BRIDATOEnrFacture : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// FACT_ID is the only column here with true as the second attribute argument.
        /// BRIDATOEnrLignfact carries a column of the same name.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_ID_KEY", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idKey = 0;
        /// <summary>
        /// ADR_ID and the copied address texts (FACT_NOM to FACT_PAYS) are separate columns.
        /// Changing idAdr does not refresh the texts, nor the reverse.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sSocCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_NUM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 20)]
        private string private_sNum = "";
        /// <summary>
        /// Dates are held as text, not DateTime, despite the d prefix. The setter compares strings,
        /// so two spellings of the same day count as a change.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_DATE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 8)]
        private string private_dDate = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_DATE_ECH", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 8)]
        private string private_dDateEch = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_B_EDITE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private bool private_bEdite = false;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_ID_REF", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idRef = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_NOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 100)]
        private string private_sNom = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_AD1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sAd1 = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_AD2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sAd2 = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_POSTAL_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sPostalCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_VILLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sVille = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_PAYS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sPays = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_NUMTVA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 20)]
        private string private_sNumtva = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TVACLI_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sTvacliCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REG_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sRegCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_TYPE_VENTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sTypeVente = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_REF", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 65536)]
        private string private_sRef = "";
        /// <summary>
        /// Totals are stored as given. No setter derives rTva or rTtc from rHt, and rAcompte is not
        /// deducted from any of them.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_M_HT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rHt = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_M_TVA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rTva = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_M_TTC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rTtc = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_M_ACOMPTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rAcompte = 0;
        /// <summary>
        /// The delivery address works the same way: idAdrLivraison and sAdrlivraison are set
        /// independently of each other.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID_LIVRAISON", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdrLivraison = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_ADRLIVRAISON", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 65536)]
        private string private_sAdrlivraison = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idDaa = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_UUID_PIC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sUuidPic = "";

        /// <summary>
        /// Ties the record to BRIDATOTableFacture for loading and saving.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableFacture);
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
                // Assigning the value already held records nothing, so the record is not marked
                // modified.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The name passed is the field's own, not the column's or the property's. Keep
                    // it in step if the field is renamed.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idKey
        {
            get
            {
                return this.private_idKey;
            }
            set
            {
                if (value != this.private_idKey)
                {
                    this.private_idKey = value;
                    this.AjouteHistoriqueModification("private_idKey");
                }
            }
        }

        public long idAdr
        {
            get
            {
                return this.private_idAdr;
            }
            set
            {
                if (value != this.private_idAdr)
                {
                    this.private_idAdr = value;
                    this.AjouteHistoriqueModification("private_idAdr");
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
                // In every string setter of this class, null is stored as is and counts as a
                // change from the "" default.
                if (value != this.private_sSocCode)
                {
                    this.private_sSocCode = value;
                    this.AjouteHistoriqueModification("private_sSocCode");
                }
            }
        }

        public string sNum
        {
            get
            {
                return this.private_sNum;
            }
            set
            {
                if (value != this.private_sNum)
                {
                    this.private_sNum = value;
                    this.AjouteHistoriqueModification("private_sNum");
                }
            }
        }

        public string dDate
        {
            get
            {
                return this.private_dDate;
            }
            set
            {
                if (value != this.private_dDate)
                {
                    this.private_dDate = value;
                    this.AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        public string dDateEch
        {
            get
            {
                return this.private_dDateEch;
            }
            set
            {
                if (value != this.private_dDateEch)
                {
                    this.private_dDateEch = value;
                    this.AjouteHistoriqueModification("private_dDateEch");
                }
            }
        }

        public bool bEdite
        {
            get
            {
                return this.private_bEdite;
            }
            set
            {
                // Setting bEdite leaves every other field writable. Nothing in this class reads
                // it.
                if (value != this.private_bEdite)
                {
                    this.private_bEdite = value;
                    this.AjouteHistoriqueModification("private_bEdite");
                }
            }
        }

        public long idRef
        {
            get
            {
                return this.private_idRef;
            }
            set
            {
                if (value != this.private_idRef)
                {
                    this.private_idRef = value;
                    this.AjouteHistoriqueModification("private_idRef");
                }
            }
        }

        public string sNom
        {
            get
            {
                return this.private_sNom;
            }
            set
            {
                if (value != this.private_sNom)
                {
                    this.private_sNom = value;
                    this.AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        public string sAd1
        {
            get
            {
                return this.private_sAd1;
            }
            set
            {
                if (value != this.private_sAd1)
                {
                    this.private_sAd1 = value;
                    this.AjouteHistoriqueModification("private_sAd1");
                }
            }
        }

        public string sAd2
        {
            get
            {
                return this.private_sAd2;
            }
            set
            {
                if (value != this.private_sAd2)
                {
                    this.private_sAd2 = value;
                    this.AjouteHistoriqueModification("private_sAd2");
                }
            }
        }

        public string sPostalCode
        {
            get
            {
                return this.private_sPostalCode;
            }
            set
            {
                if (value != this.private_sPostalCode)
                {
                    this.private_sPostalCode = value;
                    this.AjouteHistoriqueModification("private_sPostalCode");
                }
            }
        }

        public string sVille
        {
            get
            {
                return this.private_sVille;
            }
            set
            {
                if (value != this.private_sVille)
                {
                    this.private_sVille = value;
                    this.AjouteHistoriqueModification("private_sVille");
                }
            }
        }

        public string sPays
        {
            get
            {
                return this.private_sPays;
            }
            set
            {
                if (value != this.private_sPays)
                {
                    this.private_sPays = value;
                    this.AjouteHistoriqueModification("private_sPays");
                }
            }
        }

        public string sNumtva
        {
            get
            {
                return this.private_sNumtva;
            }
            set
            {
                if (value != this.private_sNumtva)
                {
                    this.private_sNumtva = value;
                    this.AjouteHistoriqueModification("private_sNumtva");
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

        public string sRegCode
        {
            get
            {
                return this.private_sRegCode;
            }
            set
            {
                if (value != this.private_sRegCode)
                {
                    this.private_sRegCode = value;
                    this.AjouteHistoriqueModification("private_sRegCode");
                }
            }
        }

        public string sTypeVente
        {
            get
            {
                return this.private_sTypeVente;
            }
            set
            {
                if (value != this.private_sTypeVente)
                {
                    this.private_sTypeVente = value;
                    this.AjouteHistoriqueModification("private_sTypeVente");
                }
            }
        }

        public string sRef
        {
            get
            {
                return this.private_sRef;
            }
            set
            {
                if (value != this.private_sRef)
                {
                    this.private_sRef = value;
                    this.AjouteHistoriqueModification("private_sRef");
                }
            }
        }

        public decimal rHt
        {
            get
            {
                return this.private_rHt;
            }
            set
            {
                // Decimal equality ignores scale. Writing 1.00 over a stored 1.0 records nothing,
                // and the field keeps 1.0.
                if (value != this.private_rHt)
                {
                    this.private_rHt = value;
                    this.AjouteHistoriqueModification("private_rHt");
                }
            }
        }

        public decimal rTva
        {
            get
            {
                return this.private_rTva;
            }
            set
            {
                if (value != this.private_rTva)
                {
                    this.private_rTva = value;
                    this.AjouteHistoriqueModification("private_rTva");
                }
            }
        }

        public decimal rTtc
        {
            get
            {
                return this.private_rTtc;
            }
            set
            {
                // rTtc is not checked against rHt + rTva. A 100 HT and 20 TVA invoice stored with
                // 121 TTC is accepted unchanged.
                if (value != this.private_rTtc)
                {
                    this.private_rTtc = value;
                    this.AjouteHistoriqueModification("private_rTtc");
                }
            }
        }

        public decimal rAcompte
        {
            get
            {
                return this.private_rAcompte;
            }
            set
            {
                if (value != this.private_rAcompte)
                {
                    this.private_rAcompte = value;
                    this.AjouteHistoriqueModification("private_rAcompte");
                }
            }
        }

        public long idAdrLivraison
        {
            get
            {
                return this.private_idAdrLivraison;
            }
            set
            {
                if (value != this.private_idAdrLivraison)
                {
                    this.private_idAdrLivraison = value;
                    this.AjouteHistoriqueModification("private_idAdrLivraison");
                }
            }
        }

        public string sAdrlivraison
        {
            get
            {
                return this.private_sAdrlivraison;
            }
            set
            {
                if (value != this.private_sAdrlivraison)
                {
                    this.private_sAdrlivraison = value;
                    this.AjouteHistoriqueModification("private_sAdrlivraison");
                }
            }
        }

        public long idDaa
        {
            get
            {
                return this.private_idDaa;
            }
            set
            {
                if (value != this.private_idDaa)
                {
                    this.private_idDaa = value;
                    this.AjouteHistoriqueModification("private_idDaa");
                }
            }
        }

        public string sUuidPic
        {
            get
            {
                return this.private_sUuidPic;
            }
            set
            {
                if (value != this.private_sUuidPic)
                {
                    this.private_sUuidPic = value;
                    this.AjouteHistoriqueModification("private_sUuidPic");
                }
            }
        }
    }
}
