/*
 * Holds one ENC_TVA row as a change-tracked record: an integer id, a 2 character operation, a TVA
 * code of up to 16 characters, a rate, a carry-over flag, a TVA account number, an entered and a
 * computed amount, and a rate date. Each setter writes its private field and calls
 * AjouteHistoriqueModification with that field's name only when the new value differs, so
 * rewriting an equal value leaves the history untouched. String setters also map null to "" and
 * cut text to the column length before storing. BRIDATOTableEnc_tva fills these properties from
 * EncTva entities and reads them back.
 */
using System;
using BRIDATO.SQL;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region BRIDATOEnrEnc_tva

	/// <summary>
	/// Représente l'enregistrement de la table ENC_TVA.
	/// </summary>
	[BRIDATOAttributTableBdd("ENC_TVA", false)]
	public class BRIDATOEnrEnc_tva : BRIDATOEnr
	{
		/// <summary>
		/// Initialisation lorsqu'il n'y a pas encore d'enregistrement.
		/// </summary>
		public BRIDATOEnrEnc_tva() { }

        /// <summary>
        /// Donne le type de la table de l'enregistrement. 
        /// </summary>
        /// <returns>La table de l'enregistrement</returns>
        public override System.Type getTypeBRIDATOTable()
        {
            // Lets code holding this record find its table class, BRIDATOTableEnc_tva, whose
            // getTypeEnregistrement names this class in return.
            return typeof(BRIDATOTableEnc_tva);
        }

        #region prop ENC_CODE column=ENC_CODE index=true

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ENC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOT_NULL, true)]
        private Int32 private_iId;

        /// <summary>
        /// Code de l'enregistrement
        /// </summary>
        public Int32 iId
        {
            set
            {

				// iId starts at 0, which BRIDATOTableEnc_tva.EntiteToEnr treats as a row not yet
				// stored; setting 0 on a fresh record is therefore not logged.
				if(value != private_iId)
                {
                    private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
            }
            get
            {

                return private_iId; 
            }
        }

        #endregion

        #region prop ENC_OPERATION column=ENC_OPERATION

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ENC_OPERATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOT_NULL, true, false, 1, 2)]
        private String private_sOperation = "";

        /// <summary>
        /// Donner le libelle.
        /// </summary>
        public String sOperation
        {
            set
            {
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}

				// The comparison runs before truncation, so writing "ABC" over a stored "AB"
				// counts as unequal, ends up as "AB" again and is still logged.
				if(value != private_sOperation)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // The limit of 2 matches the length in the column attribute; null or ""
                        // already became "" above and skips this step.
                        if (value.Length > 2)
                        {
                             value = value.Substring(0, 2);
                        }
                    }
                    private_sOperation = value;
					AjouteHistoriqueModification("private_sOperation");
				}
            }
            get
            {
                return private_sOperation; 
            }
        }

        #endregion

        #region prop TVA_CODE column=TVA_CODE index=true

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("TVA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOT_NULL, true, false, 1, 16)]
        private String private_sTvaCode = "";

        /// <summary>
        /// Code du tva saisi.
        /// </summary>
        public String sTvaCode
        {
            set
            {
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}

				if(value != private_sTvaCode)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Example: a 20 character code keeps its first 16 characters, the length
                        // given in the column attribute.
                        if (value.Length > 16)
                        {
                             value = value.Substring(0, 16);
                        }
                    }
                    private_sTvaCode = value;
					AjouteHistoriqueModification("private_sTvaCode");
				}
            }
            get
            {
                return private_sTvaCode; 
            }
        }

        #endregion

        #region prop ENC_TAUX_TVA column=ENC_TAUX_TVA

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ENC_TAUX_TVA", false, "0", true, false)]
        private Double private_rTauxTva;

        /// <summary>
        /// Taux de TVA de l'opération.
        /// </summary>
        public Double rTauxTva
        {
            set
            {
				// The double comparison is exact, with no tolerance: any bit difference counts as
				// a change, and NaN, which never equals itself, is logged on every assignment.
				if(value != private_rTauxTva)
                {
                    private_rTauxTva = value;
					AjouteHistoriqueModification("private_rTauxTva");
				}
            }
            get
            {

                return private_rTauxTva; 
            }
        }

        #endregion

        #region prop ENC_REPORT_EX column=ENC_REPORT_EX

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ENC_REPORT_EX", false, "false", true, false)]
        private Boolean private_bReportEx;

        /// <summary>
        /// Report du montant de TVA en exigibilité immédiat.
        /// </summary>
        public Boolean bReportEx
        {
            set
            {
				if(value != private_bReportEx)
                {
                    private_bReportEx = value;
					AjouteHistoriqueModification("private_bReportEx");
				}
            }
            get
            {

                return private_bReportEx; 
            }
        }

        #endregion

        #region prop CT_CODE column=CT_CODE index=true

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("CT_CODE", false, "0", true, false)]
        private Int32 private_iCtCode;

        /// <summary>
        /// Numéro du compte tva.
        /// </summary>
        public Int32 iCtCode
        {
            set
            {

				// 0 is the default both for the field and in the column attribute, so a record
				// built with no TVA account number keeps 0 and logs nothing.
				if(value != private_iCtCode)
                {
                    private_iCtCode = value;
					AjouteHistoriqueModification("private_iCtCode");
				}
            }
            get
            {

                return private_iCtCode; 
            }
        }

        #endregion

        #region prop ENC_MT_TTC column=ENC_MT_TTC

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ENC_MT_TTC", false, "0", true, false)]
        private Double private_rMtTtc;

        /// <summary>
        /// Montant du tva saisi.
        /// </summary>
        public Double rMtTtc
        {
            set
            {
				// Uses the same exact comparison as the rate; the amount is stored as given, with
				// no rounding here.
				if(value != private_rMtTtc)
                {
                    private_rMtTtc = value;
					AjouteHistoriqueModification("private_rMtTtc");
				}
            }
            get
            {

                return private_rMtTtc; 
            }
        }

        #endregion

        #region prop ENC_MT_TTC_CALC column=ENC_MT_TTC_CALC

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ENC_MT_TTC_CALC", false, "0", true, false)]
        private Double private_rMtTtcCalc;

        /// <summary>
        /// Encaissement de la partie TTC calculé.
        /// </summary>
        public Double rMtTtcCalc
        {
            set
            {
				// The computed amount is stored independently of rMtTtc; this setter does no
				// calculation and reads no other field.
				if(value != private_rMtTtcCalc)
                {
                    private_rMtTtcCalc = value;
					AjouteHistoriqueModification("private_rMtTtcCalc");
				}
            }
            get
            {

                return private_rMtTtcCalc; 
            }
        }

        #endregion

        #region prop ENC_DATE_TAUX column=ENC_DATE_TAUX

        /// <exclude />
        [BRIDATOAttributRubriqueBdd("ENC_DATE_TAUX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOT_NULL, true, false, 1, 8)]
        private DateTime private_dDateTaux;

        /// <summary>
        /// Date necesssaire pour déterminer le taux correspondant au montant TTC calculé.
        /// </summary>
        public DateTime dDateTaux
        {
            set
            {
				// DateTime equality compares ticks only, so a value that differs from the stored
				// one only in Kind (local or UTC) is not seen as a change.
				if(value != private_dDateTaux)
                {
                    private_dDateTaux = value;
					AjouteHistoriqueModification("private_dDateTaux");
				}
            }
            get
            {

                return private_dDateTaux; 
            }
        }

        #endregion
    }

	#endregion
}
