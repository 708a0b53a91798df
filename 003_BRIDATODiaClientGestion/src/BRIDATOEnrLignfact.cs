using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Ligne d'une facture d'honoraires : prestation, texte, quantité, prix, TVA et comptes.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("LIGNFACT", false)]
    public class BRIDATOEnrLignfact : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        /// <summary>
        /// Shares the column name FACT_ID with the key of BRIDATOEnrFacture. Setting it here does
        /// not check that such an invoice exists.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("FACT_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idFact = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PREST_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sPrestCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_TEXTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 65536)]
        private string private_s = "";
        /// <summary>
        /// rQte, rPu and rPv are stored as given. No setter computes one from the others.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_M_QTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rQte = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_M_PU", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rPu = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_M_PV", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private decimal private_rPv = 0;
        /// <summary>
        /// The rate is a double while the amounts are decimal, so C# needs an explicit cast to
        /// combine them, such as rPu * (decimal)rTauxtva.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_TAUXTVA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private double private_rTauxtva = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TVAPREST_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sTvaprestCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VENTPREST_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sVentprestCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_NUMCOMPTETVA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 20)]
        private string private_sNumcomptetva = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LFACT_NUMCOMPTETVA_HA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 20)]
        private string private_sNumcomptetvaHa = "";

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableLignfact);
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
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The name passed is the field's own, not the column's or the property's. Keep
                    // it in step if the field is renamed.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idFact
        {
            get
            {
                return this.private_idFact;
            }
            set
            {
                if (value != this.private_idFact)
                {
                    this.private_idFact = value;
                    this.AjouteHistoriqueModification("private_idFact");
                }
            }
        }

        public string sPrestCode
        {
            get
            {
                return this.private_sPrestCode;
            }
            set
            {
                if (value != this.private_sPrestCode)
                {
                    this.private_sPrestCode = value;
                    this.AjouteHistoriqueModification("private_sPrestCode");
                }
            }
        }

        public string s
        {
            get
            {
                return this.private_s;
            }
            set
            {
                // Null is stored as is and counts as a change from the "" default, as in every
                // string setter here.
                if (value != this.private_s)
                {
                    this.private_s = value;
                    this.AjouteHistoriqueModification("private_s");
                }
            }
        }

        public decimal rQte
        {
            get
            {
                return this.private_rQte;
            }
            set
            {
                // Decimal equality ignores scale. Writing 2.50 over a stored 2.5 records nothing,
                // and the field keeps 2.5.
                if (value != this.private_rQte)
                {
                    this.private_rQte = value;
                    this.AjouteHistoriqueModification("private_rQte");
                }
            }
        }

        public decimal rPu
        {
            get
            {
                return this.private_rPu;
            }
            set
            {
                if (value != this.private_rPu)
                {
                    this.private_rPu = value;
                    this.AjouteHistoriqueModification("private_rPu");
                }
            }
        }

        public decimal rPv
        {
            get
            {
                return this.private_rPv;
            }
            set
            {
                if (value != this.private_rPv)
                {
                    this.private_rPv = value;
                    this.AjouteHistoriqueModification("private_rPv");
                }
            }
        }

        public double rTauxtva
        {
            get
            {
                return this.private_rTauxtva;
            }
            set
            {
                // NaN never equals itself, so assigning NaN records a change on every write, even
                // when NaN is already held. 0.0 and -0.0 count as equal.
                if (value != this.private_rTauxtva)
                {
                    this.private_rTauxtva = value;
                    this.AjouteHistoriqueModification("private_rTauxtva");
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

        public string sVentprestCode
        {
            get
            {
                return this.private_sVentprestCode;
            }
            set
            {
                if (value != this.private_sVentprestCode)
                {
                    this.private_sVentprestCode = value;
                    this.AjouteHistoriqueModification("private_sVentprestCode");
                }
            }
        }

        public string sNumcomptetva
        {
            get
            {
                return this.private_sNumcomptetva;
            }
            set
            {
                if (value != this.private_sNumcomptetva)
                {
                    this.private_sNumcomptetva = value;
                    this.AjouteHistoriqueModification("private_sNumcomptetva");
                }
            }
        }

        public string sNumcomptetvaHa
        {
            get
            {
                return this.private_sNumcomptetvaHa;
            }
            set
            {
                if (value != this.private_sNumcomptetvaHa)
                {
                    this.private_sNumcomptetvaHa = value;
                    this.AjouteHistoriqueModification("private_sNumcomptetvaHa");
                }
            }
        }
    }
}
