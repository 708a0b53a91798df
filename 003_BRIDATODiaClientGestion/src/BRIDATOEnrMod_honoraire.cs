/*
 * Holds one row of MOD_HONORAIRE as a change-tracked record: a nullable 64-bit identifier, four
 * integers (type, period, count, order), two decimal amounts and eight text codes and labels.
 * Every setter compares the new value with its private field. Only when they differ does it store
 * the value and call the inherited AjouteHistoriqueModification with that private field's name,
 * not the property's. String setters first map null to "" and, on a change, cut the text to the
 * last argument of the column attribute, 10 or 100 here. Numeric setters store what they are
 * given, with no range check.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table MOD_HONORAIRE
    /// </summary>
    [BRIDATOAttributTableBdd("MOD_HONORAIRE", false)]
    public class BRIDATOEnrMod_honoraire : BRIDATOEnr
    {
        /// <summary>
        /// Only the identifier is nullable; the other numeric fields start at 0 or 0m, so assigning
        /// zero to a fresh record matches the default and records nothing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MODHONO_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT64, true, true, 550, 0)]
		private Int64? private_idId;
        [BRIDATOAttributRubriqueBdd("MODHONO_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 550, 0)]
		private Int32 private_iType;
        [BRIDATOAttributRubriqueBdd("MODHONO_I_PERIODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 550, 0)]
		private Int32 private_iPeriode;
        [BRIDATOAttributRubriqueBdd("MODHONO_I_NBECH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 550, 0)]
		private Int32 private_iNbech;
        [BRIDATOAttributRubriqueBdd("MODHONO_M_ECH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DECIMAL, true, false, 550, 0)]
		private decimal private_rEch;
        [BRIDATOAttributRubriqueBdd("MODHONO_M_EXERCICE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DECIMAL, true, false, 550, 0)]
		private decimal private_rExercice;
        [BRIDATOAttributRubriqueBdd("MODHONO_I_ORDRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 553, 0)]
		private Int32 private_iOrdre;
        /// <summary>
        /// This column name and its length of 10 match the code column of the MODELE_HONORAIRE_TYPE
        /// record, and PREST_CODE below is also the column that MODMISS_PREST links to PRESTATION.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MODHONOTY_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 10)]
		private string private_sModhonoty = "";
        [BRIDATOAttributRubriqueBdd("MISST_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 10)]
		private string private_sMisst = "";
        [BRIDATOAttributRubriqueBdd("PREST_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 10)]
		private string private_sPrest = "";
        [BRIDATOAttributRubriqueBdd("MODHONO_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 100)]
		private string private_sLibelle = "";
        [BRIDATOAttributRubriqueBdd("SOC_CODE_FACTURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 10)]
		private string private_sSocFacture = "";
        [BRIDATOAttributRubriqueBdd("FACLIB_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 10)]
		private string private_sFaclib = "";
        [BRIDATOAttributRubriqueBdd("MODHONO_CODEDATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 100)]
		private string private_sCodedate = "";
        [BRIDATOAttributRubriqueBdd("MODH_ECHTY_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 550, 10)]
		private string private_sModhEchty = "";
            /// <summary>
        /// Constructeur de l'enregistrement BRIDATOEnrMod_honoraire
        /// </summary>
        public BRIDATOEnrMod_honoraire() : base()
        {

		}

        /// <summary>
        /// Fonction retournant le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // Returns the table class whose getTypeEnregistrement returns this record type, so
            // each class names the other.
            return typeof(BRIDATOTableMod_honoraire);
        }

        public override string ToString()
        {
            // Returns an empty string while idId is null, since a nullable without a value prints
            // as "".
            return private_idId.ToString();
        }

        public Int64? idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Lifted Int64? comparison: null over null records nothing, while null over 7 or 7
                // over null counts as a change.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
	public string sModhonoty
	{
		get
		{
			return private_sModhonoty;
		}
		set
		{
			// Null and "" become the same value, so clearing the field with either records at most
			// one change.
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sModhonoty)
            {
                // Truncation runs after the equality test: a 12-character value keeps its first 10
                // characters, and because the comparison saw all 12, reassigning it records a
                // modification even when those 10 are already stored.
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sModhonoty = value;
				AjouteHistoriqueModification("private_sModhonoty");
			}
		}
	}
	public string sMisst
	{
		get
		{
			return private_sMisst;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sMisst)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sMisst = value;
				AjouteHistoriqueModification("private_sMisst");
			}
		}
	}
	public string sPrest
	{
		get
		{
			return private_sPrest;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sPrest)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sPrest = value;
				AjouteHistoriqueModification("private_sPrest");
			}
		}
	}
	public string sLibelle
	{
		get
		{
			return private_sLibelle;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sLibelle)
            {
                // The label limit is 100 characters, matching the attribute length; a
                // 130-character label keeps characters 0 to 99.
                if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    value = value.Substring(0,100);
				private_sLibelle = value;
				AjouteHistoriqueModification("private_sLibelle");
			}
		}
	}
	public string sSocFacture
	{
		get
		{
			return private_sSocFacture;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sSocFacture)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sSocFacture = value;
				AjouteHistoriqueModification("private_sSocFacture");
			}
		}
	}
        public Int32 iType
        {
            get
            {
                return private_iType;
            }
            set
            {
                // Plain Int32 value comparison with no range check, so negative or zero types are
                // stored as given.
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }
        public Int32 iPeriode
        {
            get
            {
                return private_iPeriode;
            }
            set
            {
                if (value != private_iPeriode)
                {
                    private_iPeriode = value;
                    AjouteHistoriqueModification("private_iPeriode");
                }
            }
        }
        public Int32 iNbech
        {
            get
            {
                return private_iNbech;
            }
            set
            {
                if (value != private_iNbech)
                {
                    private_iNbech = value;
                    AjouteHistoriqueModification("private_iNbech");
                }
            }
        }
	public string sFaclib
	{
		get
		{
			return private_sFaclib;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sFaclib)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sFaclib = value;
				AjouteHistoriqueModification("private_sFaclib");
			}
		}
	}
	public string sCodedate
	{
		get
		{
			return private_sCodedate;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sCodedate)
            {
                // Same 100-character cap as sLibelle, also matching its attribute length.
                if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    value = value.Substring(0,100);
				private_sCodedate = value;
				AjouteHistoriqueModification("private_sCodedate");
			}
		}
	}
        public decimal rEch
        {
            get
            {
                return private_rEch;
            }
            set
            {
                // Decimal equality ignores scale: with 1.0 stored, assigning 1.00 compares equal,
                // so the field keeps 1.0 and no modification is recorded.
                if (value != private_rEch)
                {
                    private_rEch = value;
                    AjouteHistoriqueModification("private_rEch");
                }
            }
        }
        public decimal rExercice
        {
            get
            {
                return private_rExercice;
            }
            set
            {
                // Same rule as rEch: 250 and 250.00 compare equal, so only a change of numeric
                // value is stored and recorded.
                if (value != private_rExercice)
                {
                    private_rExercice = value;
                    AjouteHistoriqueModification("private_rExercice");
                }
            }
        }
	public string sModhEchty
	{
		get
		{
			return private_sModhEchty;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sModhEchty)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sModhEchty = value;
				AjouteHistoriqueModification("private_sModhEchty");
			}
		}
	}
        public Int32 iOrdre
        {
            get
            {
                return private_iOrdre;
            }
            set
            {
                // This setter does not check that the order is unique or positive; any Int32 is
                // stored.
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }
    }
}
