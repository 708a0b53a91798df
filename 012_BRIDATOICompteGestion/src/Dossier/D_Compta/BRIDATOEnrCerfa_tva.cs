/*
 * Holds one row of the CERFA_TVA table as typed private fields, each bound to a column by a
 * BRIDATOAttributRubriqueBdd attribute, and names through getTypeBRIDATOTable the table class that
 * manages it. Every public property writes its field and calls AjouteHistoriqueModification with
 * that field's name only when the new value differs from the stored one, so assigning an unchanged
 * value leaves the modification history untouched. The string properties also turn null into an
 * empty string and cut the value to a fixed length before storing it: one character for
 * sSaisieEnc, sRemb and sSaisieDec, three for sDosReg.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Maps the class to the CERFA_TVA table; each field attribute below names the column that
    /// field is read from and written to.
    /// </summary>
    [BRIDATOAttributTableBdd("CERFA_TVA", false, false)]
	public class BRIDATOEnrCerfa_tva : BRIDATOEnr
	{
        /// <summary>
        /// CT_CODE holds the integer value exposed as iId, which ToString prints and which the
        /// table class selects by and uses as the CT code when deleting linked rows.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull)]
        int private_iId;

        /// <summary>
        /// Year and month are nullable, so a row may carry neither; the lifted comparison in their
        /// setters treats two nulls as equal.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_ANNEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, true)]
        int? private_iAnnee;

        [BRIDATOAttributRubriqueBdd("CT_MOIS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, true)]
        int? private_iMois;

        [BRIDATOAttributRubriqueBdd("CT_EDITE", false, "false")]
        bool private_bEdite;

        [BRIDATOAttributRubriqueBdd("CT_TRANSMIS", false, "false")]
        bool private_bTransmis;

        [BRIDATOAttributRubriqueBdd("CT_COMPTA", false, "false")]
        bool private_bCompta;

        [BRIDATOAttributRubriqueBdd("CT_CUM_CA_HT", false, "0")]
        double private_rCumCaHt;

        [BRIDATOAttributRubriqueBdd("CT_CUM_CA_TVA", false, "0")]
        double private_rCumCaTva;

        [BRIDATOAttributRubriqueBdd("CT_DEJA_DECL_HT", false, "0")]
        double private_rDejaDeclHt;

        [BRIDATOAttributRubriqueBdd("CT_DEJA_DECL_TVA", false, "0")]
        double private_rDejaDeclTva;

        [BRIDATOAttributRubriqueBdd("CT_CUM_CA_HT_ENC", false, "0")]
        double private_rCumCaHtEnc;

        [BRIDATOAttributRubriqueBdd("CT_CUM_CA_TVA_ENC", false, "0")]
        double private_rCumCaTvaEnc;

        [BRIDATOAttributRubriqueBdd("CT_CUM_CA_HT_ENC_SAISIE", false, "0")]
        double private_rCumCaHtEncSaisie;

        [BRIDATOAttributRubriqueBdd("CT_CUM_CA_TVA_ENC_SAISIE", false, "0")]
        double private_rCumCaTvaEncSaisie;

        /// <summary>
        /// Initialised to an empty string so the getter returns "" rather than null before any
        /// assignment or load.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_SAISIE_ENC", false, "N", true, false, 1, 1)]
        string private_sSaisieEnc = "";

        [BRIDATOAttributRubriqueBdd("CT_REMB", false, "N", true, false, 1, 1)]
        string private_sRemb = "";

        /// <summary>
        /// The attribute carries the string "-1" for this column, while the field itself starts at
        /// 0 until it is loaded or assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_DAA_ID", false, "-1")]
        int private_iDaaId;

        [BRIDATOAttributRubriqueBdd("CT_ACOMPTE", false, "false")]
        bool private_bAcompte;

        [BRIDATOAttributRubriqueBdd("CT_GROUPE", false, "false")]
        bool private_bGroupe;

        [BRIDATOAttributRubriqueBdd("CT_DOS_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 3)]
        string private_sDosReg = "";

        [BRIDATOAttributRubriqueBdd("CT_CUM_F_HT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rCumFHt;

        [BRIDATOAttributRubriqueBdd("CT_CUM_F_TVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rCumFTva;

        [BRIDATOAttributRubriqueBdd("CT_DEJA_DECL_HT_DEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rDejaDeclHtDec;

        [BRIDATOAttributRubriqueBdd("CT_DEJA_DECL_TVA_DEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rDejaDeclTvaDec;

        [BRIDATOAttributRubriqueBdd("CT_CUM_F_HT_DEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rCumFHtDec;

        [BRIDATOAttributRubriqueBdd("CT_CUM_F_TVA_DEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rCumFTvaDec;

        [BRIDATOAttributRubriqueBdd("CT_CUM_F_HT_DEC_SAISIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rCumFHtDecSaisie;

        [BRIDATOAttributRubriqueBdd("CT_CUM_F_TVA_DEC_SAISIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 0)]
        double private_rCumFTvaDecSaisie;

        [BRIDATOAttributRubriqueBdd("CT_SAISIE_DEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 2, 1)]
        string private_sSaisieDec = "";

		public BRIDATOEnrCerfa_tva()
		{
		}

        /// <summary>
        /// Pairs with getTypeEnregistrement in BRIDATOTableCerfa_tva, which returns this record
        /// class.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCerfa_tva);
        }

		/// <summary>
		/// Renders only the key, e.g. a record whose iId is 42 prints as "42".
		/// </summary>
		public override string ToString()
		{
			return private_iId.ToString();
		}
		
		#region Accesseurs

		public int iId
		{
			get { return private_iId; }
			set
			{
				// Assigning the current value does nothing, so bulk copies such as
				// CopieEntiteToEnr mark only the fields that actually differ.
				if (value != private_iId)
				{
					private_iId = value;
					// Passes the private field's name, so renaming the field means renaming it in
					// this string too.
					AjouteHistoriqueModification("private_iId");
				}
			}
		}


		public int? iAnnee
		{
			get { return private_iAnnee; }
			set
			{
				// Lifted comparison: null to 5 or 5 to null counts as a change, null to null does
				// not.
				if (value != private_iAnnee)
				{
					private_iAnnee = value;
					AjouteHistoriqueModification("private_iAnnee");
				}
			}
		}


		public int? iMois
		{
			get { return private_iMois; }
			set
			{
				if (value != private_iMois)
				{
					private_iMois = value;
					AjouteHistoriqueModification("private_iMois");
				}
			}
		}


		public bool bEdite
		{
			get { return private_bEdite; }
			set
			{
				if (value != private_bEdite)
				{
					private_bEdite = value;
					AjouteHistoriqueModification("private_bEdite");
				}
			}
		}


		public bool bTransmis
		{
			get { return private_bTransmis; }
			set
			{
				if (value != private_bTransmis)
				{
					private_bTransmis = value;
					AjouteHistoriqueModification("private_bTransmis");
				}
			}
		}


		public bool bCompta
		{
			get { return private_bCompta; }
			set
			{
				if (value != private_bCompta)
				{
					private_bCompta = value;
					AjouteHistoriqueModification("private_bCompta");
				}
			}
		}


		public double rCumCaHt
		{
			get { return private_rCumCaHt; }
			set
			{
				// Doubles are compared with !=; since NaN never equals itself, assigning NaN
				// records a change every time, even when NaN is already stored.
				if (value != private_rCumCaHt)
				{
					private_rCumCaHt = value;
					AjouteHistoriqueModification("private_rCumCaHt");
				}
			}
		}


		public double rCumCaTva
		{
			get { return private_rCumCaTva; }
			set
			{
				if (value != private_rCumCaTva)
				{
					private_rCumCaTva = value;
					AjouteHistoriqueModification("private_rCumCaTva");
				}
			}
		}


		public double rDejaDeclHt
		{
			get { return private_rDejaDeclHt; }
			set
			{
				if (value != private_rDejaDeclHt)
				{
					private_rDejaDeclHt = value;
					AjouteHistoriqueModification("private_rDejaDeclHt");
				}
			}
		}


		public double rDejaDeclTva
		{
			get { return private_rDejaDeclTva; }
			set
			{
				if (value != private_rDejaDeclTva)
				{
					private_rDejaDeclTva = value;
					AjouteHistoriqueModification("private_rDejaDeclTva");
				}
			}
		}


		public double rCumCaHtEnc
		{
			get { return private_rCumCaHtEnc; }
			set
			{
				if (value != private_rCumCaHtEnc)
				{
					private_rCumCaHtEnc = value;
					AjouteHistoriqueModification("private_rCumCaHtEnc");
				}
			}
		}


		public double rCumCaTvaEnc
		{
			get { return private_rCumCaTvaEnc; }
			set
			{
				if (value != private_rCumCaTvaEnc)
				{
					private_rCumCaTvaEnc = value;
					AjouteHistoriqueModification("private_rCumCaTvaEnc");
				}
			}
		}


		public double rCumCaHtEncSaisie
		{
			get { return private_rCumCaHtEncSaisie; }
			set
			{
				if (value != private_rCumCaHtEncSaisie)
				{
					private_rCumCaHtEncSaisie = value;
					AjouteHistoriqueModification("private_rCumCaHtEncSaisie");
				}
			}
		}


		public double rCumCaTvaEncSaisie
		{
			get { return private_rCumCaTvaEncSaisie; }
			set
			{
				if (value != private_rCumCaTvaEncSaisie)
				{
					private_rCumCaTvaEncSaisie = value;
					AjouteHistoriqueModification("private_rCumCaTvaEncSaisie");
				}
			}
		}


		public string sSaisieEnc
		{
			get { return private_sSaisieEnc; }
			set
			{
				// Null and empty are both normalised to "" first, so clearing the value with
				// either one is the same assignment.
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}

				// Inequality is tested before truncation: with "N" stored, assigning "NO" passes
				// the test, is cut to "N", and still records a modification although the stored
				// value stays "N".
				if (value != private_sSaisieEnc)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
					{
						// Keeps only the first character, e.g. "Oui" is stored as "O".
						value = value.Substring(0, 1);
					}
					private_sSaisieEnc = value;
					AjouteHistoriqueModification("private_sSaisieEnc");
				}
			}
		}


		public string sRemb
		{
			get { return private_sRemb; }
			set
			{
				// Same sequence as sSaisieEnc: normalise null to "", compare, then cut to one
				// character.
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}

				if (value != private_sRemb)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
					{
						value = value.Substring(0, 1);
					}
					private_sRemb = value;
					AjouteHistoriqueModification("private_sRemb");
				}
			}
		}


		public int iDaaId
		{
			get { return private_iDaaId; }
			set
			{
				// Change-only logging as for the other integer fields; the stored value starts at
				// 0.
				if (value != private_iDaaId)
				{
					private_iDaaId = value;
					AjouteHistoriqueModification("private_iDaaId");
				}
			}
		}


		public bool bAcompte
		{
			get { return private_bAcompte; }
			set
			{
				if (value != private_bAcompte)
				{
					private_bAcompte = value;
					AjouteHistoriqueModification("private_bAcompte");
				}
			}
		}


		public bool bGroupe
		{
			get { return private_bGroupe; }
			set
			{
				if (value != private_bGroupe)
				{
					private_bGroupe = value;
					AjouteHistoriqueModification("private_bGroupe");
				}
			}
		}


		public string sDosReg
		{
			get { return private_sDosReg; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}

				if (value != private_sDosReg)
				{
					// The limit here is three characters, e.g. "ABCD" is stored as "ABC".
					if (!string.IsNullOrEmpty(value) && value.Length > 3)
					{
						value = value.Substring(0, 3);
					}
					private_sDosReg = value;
					AjouteHistoriqueModification("private_sDosReg");
				}
			}
		}


		public double rCumFHt
		{
			get { return private_rCumFHt; }
			set
			{
				// The remaining amounts use the same change-only logging as the earlier doubles,
				// including the NaN behaviour.
				if (value != private_rCumFHt)
				{
					private_rCumFHt = value;
					AjouteHistoriqueModification("private_rCumFHt");
				}
			}
		}


		public double rCumFTva
		{
			get { return private_rCumFTva; }
			set
			{
				if (value != private_rCumFTva)
				{
					private_rCumFTva = value;
					AjouteHistoriqueModification("private_rCumFTva");
				}
			}
		}


		public double rDejaDeclHtDec
		{
			get { return private_rDejaDeclHtDec; }
			set
			{
				if (value != private_rDejaDeclHtDec)
				{
					private_rDejaDeclHtDec = value;
					AjouteHistoriqueModification("private_rDejaDeclHtDec");
				}
			}
		}


		public double rDejaDeclTvaDec
		{
			get { return private_rDejaDeclTvaDec; }
			set
			{
				if (value != private_rDejaDeclTvaDec)
				{
					private_rDejaDeclTvaDec = value;
					AjouteHistoriqueModification("private_rDejaDeclTvaDec");
				}
			}
		}


		public double rCumFHtDec
		{
			get { return private_rCumFHtDec; }
			set
			{
				if (value != private_rCumFHtDec)
				{
					private_rCumFHtDec = value;
					AjouteHistoriqueModification("private_rCumFHtDec");
				}
			}
		}


		public double rCumFTvaDec
		{
			get { return private_rCumFTvaDec; }
			set
			{
				if (value != private_rCumFTvaDec)
				{
					private_rCumFTvaDec = value;
					AjouteHistoriqueModification("private_rCumFTvaDec");
				}
			}
		}


		public double rCumFHtDecSaisie
		{
			get { return private_rCumFHtDecSaisie; }
			set
			{
				if (value != private_rCumFHtDecSaisie)
				{
					private_rCumFHtDecSaisie = value;
					AjouteHistoriqueModification("private_rCumFHtDecSaisie");
				}
			}
		}


		public double rCumFTvaDecSaisie
		{
			get { return private_rCumFTvaDecSaisie; }
			set
			{
				if (value != private_rCumFTvaDecSaisie)
				{
					private_rCumFTvaDecSaisie = value;
					AjouteHistoriqueModification("private_rCumFTvaDecSaisie");
				}
			}
		}


		public string sSaisieDec
		{
			get { return private_sSaisieDec; }
			set
			{
				// Same normalisation as the other string properties, so null or "" leaves
				// sSaisieDec as "".
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}

				if (value != private_sSaisieDec)
				{
					// Cut to one character, as for sSaisieEnc and sRemb.
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
					{
						value = value.Substring(0, 1);
					}
					private_sSaisieDec = value;
					AjouteHistoriqueModification("private_sSaisieDec");
				}
			}
		}
		#endregion

	}
}
