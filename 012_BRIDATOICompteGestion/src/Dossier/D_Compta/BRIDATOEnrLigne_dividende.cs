using System;
using BRIDATO.SQL; using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta {
    /// <summary>
    /// Maps this record to the LIGNE_DIVIDENDE table; every property below stores one column of it.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("LIGNE_DIVIDENDE",false,false)]
    public class BRIDATOEnrLigne_dividende : BRIDATO.SQL.BRIDATOEnr {
        public BRIDATOEnrLigne_dividende() { }

        public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableLigne_dividende); }

        /// <summary>
        /// Shows only the id, so two unsaved lines both display as 0.
        /// </summary>
        public override string ToString() {
            return this.private_iId.ToString();
        }

        /* Rubrique 'iId' 'LD_CODE' de type Int32 en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_CODE",true,BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Incrementation,true,false,1,0)]
		private int private_iId;
		public int iId {
    	    get { return private_iId; }
			// Each setter logs a change only when the value differs, so assigning the same value
			// leaves the record unmodified; the logged name is the private field, not the
			// property.
			set { if (value != this.private_iId) { this.private_iId = value; this.AjouteHistoriqueModification("private_iId"); } }
		}

		/* Rubrique 'iDivCode' 'DIV_CODE' de type Int32 en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DIV_CODE",false,"0",true,false,1,0)]
		private int private_iDivCode;
		public int iDivCode {
    	    get { return private_iDivCode; }
			set { if (value != this.private_iDivCode) { this.private_iDivCode = value; this.AjouteHistoriqueModification("private_iDivCode"); } }
		}

		/* Rubrique 'iAssCode' 'ASS_CODE' de type Int32 en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ASS_CODE",false,"0",true,false,1,0)]
		private int private_iAssCode;
		public int iAssCode {
    	    get { return private_iAssCode; }
			set { if (value != this.private_iAssCode) { this.private_iAssCode = value; this.AjouteHistoriqueModification("private_iAssCode"); } }
		}

		/* Rubrique 'rMtSaisi' 'LD_MT_SAISI' de type Double en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_MT_SAISI",false,"0",true,false,1,0)]
		private double private_rMtSaisi;
		public double rMtSaisi {
    	    get { return private_rMtSaisi; }
			// Doubles are compared exactly, so a recomputed amount that differs only by rounding
			// still counts as a change.
			set { if (value != this.private_rMtSaisi) { this.private_rMtSaisi = value; this.AjouteHistoriqueModification("private_rMtSaisi"); } }
		}

		/* Rubrique 'rMtRsi' 'LD_MT_RSI' de type Double en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_MT_RSI",false,"0",true,false,1,0)]
		private double private_rMtRsi;
		public double rMtRsi {
    	    get { return private_rMtRsi; }
			set { if (value != this.private_rMtRsi) { this.private_rMtRsi = value; this.AjouteHistoriqueModification("private_rMtRsi"); } }
		}

		/* Rubrique 'rPrlvCptCourant' 'LD_PRLV_CPT_COURANT' de type Double en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_PRLV_CPT_COURANT",false,"0",true,false,1,0)]
		private double private_rPrlvCptCourant;
		public double rPrlvCptCourant {
    	    get { return private_rPrlvCptCourant; }
			set { if (value != this.private_rPrlvCptCourant) { this.private_rPrlvCptCourant = value; this.AjouteHistoriqueModification("private_rPrlvCptCourant"); } }
		}

		/* Rubrique 'bMtZero' 'LD_MT_ZERO' de type Boolean en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_MT_ZERO",false,"false",true,false,1,0)]
		private bool private_bMtZero;
		public bool bMtZero {
    	    get { return private_bMtZero; }
			set { if (value != this.private_bMtZero) { this.private_bMtZero = value; this.AjouteHistoriqueModification("private_bMtZero"); } }
		}

		/* Rubrique 'rMtIccSaisi' 'LD_MT_ICC_SAISI' de type Double en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_MT_ICC_SAISI",false,"0",true,false,1,0)]
		private double private_rMtIccSaisi;
		public double rMtIccSaisi {
    	    get { return private_rMtIccSaisi; }
			set { if (value != this.private_rMtIccSaisi) { this.private_rMtIccSaisi = value; this.AjouteHistoriqueModification("private_rMtIccSaisi"); } }
		}

		/* Rubrique 'rMtIcc' 'LD_MT_ICC' de type Double en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_MT_ICC",false,"0",true,false,1,0)]
		private double private_rMtIcc;
		public double rMtIcc {
    	    get { return private_rMtIcc; }
			set { if (value != this.private_rMtIcc) { this.private_rMtIcc = value; this.AjouteHistoriqueModification("private_rMtIcc"); } }
		}

		/* Rubrique 'bIccZero' 'LD_ICC_ZERO' de type Boolean en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_ICC_ZERO",false,"false",true,false,1,0)]
		private bool private_bIccZero;
		public bool bIccZero {
    	    get { return private_bIccZero; }
			set { if (value != this.private_bIccZero) { this.private_bIccZero = value; this.AjouteHistoriqueModification("private_bIccZero"); } }
		}

		/* Rubrique 'rNbpart' 'LD_NBPART' de type Double en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_NBPART",false,"0",true,false,1,0)]
		private double private_rNbpart;
		public double rNbpart {
    	    get { return private_rNbpart; }
			set { if (value != this.private_rNbpart) { this.private_rNbpart = value; this.AjouteHistoriqueModification("private_rNbpart"); } }
		}

		/* Rubrique 'rMtRsiSaisi' 'LD_MT_RSI_SAISI' de type Double en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_MT_RSI_SAISI",false,"0",true,false,1,0)]
		private double private_rMtRsiSaisi;
		public double rMtRsiSaisi {
    	    get { return private_rMtRsiSaisi; }
			set { if (value != this.private_rMtRsiSaisi) { this.private_rMtRsiSaisi = value; this.AjouteHistoriqueModification("private_rMtRsiSaisi"); } }
		}

		/* Rubrique 'bRsiZero' 'LD_RSI_ZERO' de type Boolean en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_RSI_ZERO",false,"false",true,false,1,0)]
		private bool private_bRsiZero;
		public bool bRsiZero {
    	    get { return private_bRsiZero; }
			set { if (value != this.private_bRsiZero) { this.private_bRsiZero = value; this.AjouteHistoriqueModification("private_bRsiZero"); } }
		}

		/* Rubrique 'iAssInfoRsi' 'ASS_INFO_RSI' de type Int32 en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ASS_INFO_RSI",false,"0",true,false,1,0)]
		private int private_iAssInfoRsi;
		public int iAssInfoRsi {
    	    get { return private_iAssInfoRsi; }
			set { if (value != this.private_iAssInfoRsi) { this.private_iAssInfoRsi = value; this.AjouteHistoriqueModification("private_iAssInfoRsi"); } }
		}

		/* Rubrique 'bErrCalcRsi' 'LD_ERR_CALC_RSI' de type Boolean en base */
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LD_ERR_CALC_RSI",false,"false",true,false,1,0)]
		private bool private_bErrCalcRsi;
		public bool bErrCalcRsi {
    	    get { return private_bErrCalcRsi; }
			set { if (value != this.private_bErrCalcRsi) { this.private_bErrCalcRsi = value; this.AjouteHistoriqueModification("private_bErrCalcRsi"); } }
		}
    }
}
