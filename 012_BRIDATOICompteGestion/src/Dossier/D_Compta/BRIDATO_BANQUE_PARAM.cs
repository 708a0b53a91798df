/*
 * Holds one row of BRIDATO_BANQUE_PARAM as a record. Its private fields carry the column
 * attributes, and its public properties are the way to change them. Every setter compares the new
 * value with the stored one. Only when they differ does it store the value and pass the field's
 * private name to AjouteHistoriqueModification. String setters first turn null into "" and cut the
 * value to its column length. The record refers back to BRIDATOTableBridato_banque_param through
 * getTypeBRIDATOTable, and ToString gives only the numeric id.
 */
using System;
using Bridato.UtilsDivers;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Record for table BRIDATO_BANQUE_PARAM; each private field maps to one column through its
	/// attribute, and the last attribute argument matches the length the setters truncate to.
	/// </summary>
	[BRIDATOAttributTableBdd("BRIDATO_BANQUE_PARAM", false, false)]
    public class BRIDATOEnrBridato_banque_param : BRIDATOEnr
	{
		/// <summary>
		/// Only this field passes true as the second attribute argument, and its value is what
		/// ToString returns. Its third argument is eDefaut, unlike the id field of
		/// BRIDATOEnrBridato_banque_releve, which uses eDefautAutoIdentifiant.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 0)]
		int private_iId;
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 50)]
		string private_sLib = "";
		/// <summary>
		/// This is the only nullable field and the only one declared with eEntier and with true as
		/// fifth argument, so null and 0 are distinct stored states here.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_MT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eEntier, true, true, 1, 0)]
		double? private_rMt;
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_DR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 1)]
		string private_sDr = "";
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 13)]
		string private_sCpt = "";
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_JOUR_MIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 0)]
		int private_iJourMin;
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_JOUR_MAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 0)]
		int private_iJourMax;
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_TOLERANCE", false, "0", true, false, 1, 0)]
		double private_rTolerance;
		/// <summary>
		/// The attribute gives the literal "[CPT_LIB]" as its third argument, while the C#
		/// initializer starts a new record with an empty string; the two are separate values.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_LIB_ECR", false, "[CPT_LIB]", true, false, 1, 50)]
		string private_sLibEcr = "";
		[BRIDATOAttributRubriqueBdd("BRIDATO_CODE_OPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 2)]
		string private_sBridatoCodeOpe = "";
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_REG_CODE", false, "0", true, false, 1, 0)]
		int private_iRegCode;
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_REG_PARAM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 255)]
		string private_sRegParam = "";
		[BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_JNL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 4)]
		string private_sJnl = "";
		#region Constructeurs 
		public BRIDATOEnrBridato_banque_param()
		{
		}
		#endregion
		#region Table
		/// <summary>
		/// Links this record type to its table class by type only; no table instance is created
		/// here.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableBridato_banque_param);
		}
		#endregion
		public override string ToString()
		{
			return private_iId.ToString();
		}
		#region Accesseur en lecture et ecriture
		public int iId
		{
			get
			{
				return (private_iId);
			}
			set
			{
				// An unchanged value is ignored, so reassigning the same id adds no history entry.
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
		public string sLib
		{
			get
			{
				return (private_sLib);
			}
			set
			{
				// Null and empty are both stored as "", so setting null on an empty field records
				// nothing.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sLib)
				{
					// The inequality test above runs on the untruncated value. If 50 chars are
					// stored and a 51-char string with the same first 50 chars is assigned, the
					// test passes, the same text is stored again and a history entry is still
					// recorded.
					if (!string.IsNullOrEmpty(value) && value.Length > 50)
						value = value.Substring(0, 50);
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}
		public double? rMt
		{
			get
			{
				return (private_rMt);
			}
			set
			{
				// This is a lifted nullable comparison: null versus 0 counts as a change and is
				// logged, while null to null does not.
				if (value != private_rMt)
				{
					private_rMt = value;
					AjouteHistoriqueModification("private_rMt");
				}
			}
		}
		public string sDr
		{
			get
			{
				return (private_sDr);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sDr)
				{
					// Only the first character is kept, so "DC" is stored as "D".
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
						value = value.Substring(0, 1);
					private_sDr = value;
					AjouteHistoriqueModification("private_sDr");
				}
			}
		}
		public string sCpt
		{
			get
			{
				return (private_sCpt);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCpt)
				{
					// An account text longer than 13 chars keeps its first 13; "4010000000000X" is
					// stored without the trailing "X".
					if (!string.IsNullOrEmpty(value) && value.Length > 13)
						value = value.Substring(0, 13);
					private_sCpt = value;
					AjouteHistoriqueModification("private_sCpt");
				}
			}
		}
		public int iJourMin
		{
			get
			{
				return (private_iJourMin);
			}
			set
			{
				if (value != private_iJourMin)
				{
					private_iJourMin = value;
					AjouteHistoriqueModification("private_iJourMin");
				}
			}
		}
		public int iJourMax
		{
			get
			{
				return (private_iJourMax);
			}
			set
			{
				if (value != private_iJourMax)
				{
					private_iJourMax = value;
					AjouteHistoriqueModification("private_iJourMax");
				}
			}
		}
		public double rTolerance
		{
			get
			{
				return (private_rTolerance);
			}
			set
			{
				if (value != private_rTolerance)
				{
					private_rTolerance = value;
					AjouteHistoriqueModification("private_rTolerance");
				}
			}
		}
		public string sLibEcr
		{
			get
			{
				return (private_sLibEcr);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sLibEcr)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 50)
						value = value.Substring(0, 50);
					private_sLibEcr = value;
					AjouteHistoriqueModification("private_sLibEcr");
				}
			}
		}
		public string sBridatoCodeOpe
		{
			get
			{
				return (private_sBridatoCodeOpe);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBridatoCodeOpe)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 2)
						value = value.Substring(0, 2);
					private_sBridatoCodeOpe = value;
					AjouteHistoriqueModification("private_sBridatoCodeOpe");
				}
			}
		}
		public int iRegCode
		{
			get
			{
				return (private_iRegCode);
			}
			set
			{
				if (value != private_iRegCode)
				{
					private_iRegCode = value;
					AjouteHistoriqueModification("private_iRegCode");
				}
			}
		}
		public string sRegParam
		{
			get
			{
				return (private_sRegParam);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sRegParam)
				{
					// Values are cut at 255 chars, the widest string column of this record.
					if (!string.IsNullOrEmpty(value) && value.Length > 255)
						value = value.Substring(0, 255);
					private_sRegParam = value;
					AjouteHistoriqueModification("private_sRegParam");
				}
			}
		}
		public string sJnl
		{
			get
			{
				return (private_sJnl);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sJnl)
				{
					// Only 4 chars are kept, so "BANQ1" is stored as "BANQ".
					if (!string.IsNullOrEmpty(value) && value.Length > 4)
						value = value.Substring(0, 4);
					private_sJnl = value;
					AjouteHistoriqueModification("private_sJnl");
				}
			}
		}
		#endregion
	}
}
