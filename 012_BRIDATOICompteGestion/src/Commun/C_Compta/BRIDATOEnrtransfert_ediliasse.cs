/*
 * Holds one TRANSFERT_EDILIASSE row as fourteen private fields: one integer key and thirteen
 * strings. getTypeBRIDATOTable ties the record to BRIDATOTableTransfert_ediliasse. Every string
 * setter takes the same steps in order. Null or empty input becomes "", and the result is compared
 * with the stored value. Only when they differ is the value cut to that column's fixed length,
 * stored, and the backing field's name passed to AjouteHistoriqueModification. The integer key
 * setter skips the normalisation and keeps only the compare, store and report steps.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	/// <summary>
	/// Maps the TRANSFERT_EDILIASSE table; each private field carries the column name and flags
	/// read by the BRIDATO.SQL mapping layer, and each public property normalises input before
	/// recording a change.
	/// </summary>
	[BRIDATOAttributTableBdd("TRANSFERT_EDILIASSE", false, false)]
	public class BRIDATOEnrTransfert_ediliasse : BRIDATOEnr
	{
		#region Propriétés de la table

		/// <summary>
		/// Key field read by both iId and ToString; it stays 0 until a value is set.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("TEDI_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE, true, false)]
		private int private_iId = 0;

		[BRIDATOAttributRubriqueBdd("TEDI_JURIDIQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sJuridique = "";

		[BRIDATOAttributRubriqueBdd("TEDI_RS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sRs = "";

		[BRIDATOAttributRubriqueBdd("TEDI_NUM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sNumVoie = "";

		[BRIDATOAttributRubriqueBdd("TEDI_NAT_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sNatVoie = "";

		[BRIDATOAttributRubriqueBdd("TEDI_CPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sCplt = "";

		[BRIDATOAttributRubriqueBdd("TEDI_POSTAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sPostal = "";

		[BRIDATOAttributRubriqueBdd("TEDI_BUREAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sBureau = "";

		[BRIDATOAttributRubriqueBdd("TEDI_EXPERT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sExpert = "";

		[BRIDATOAttributRubriqueBdd("TEDI_NUM_RELAIS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sNumRelais = "";

		[BRIDATOAttributRubriqueBdd("TEDI_COMMUNE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sCommune = "";

		[BRIDATOAttributRubriqueBdd("TEDI_TEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sTel = "";

		[BRIDATOAttributRubriqueBdd("TEDI_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.OBLIGATOIRE)]
		private string private_sFax = "";

		/// <summary>
		/// Starts as "" in memory even though its attribute carries "I"; a fresh record keeps ""
		/// until sSupport is set.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("TEDI_SUPPORT", false, "I", true)]
		private string private_sSupport = "";
		#endregion

		/// <summary>
		/// No setup here: the key starts at 0 and every string at "", and this constructor reports
		/// no change.
		/// </summary>
		public BRIDATOEnrTransfert_ediliasse()
		{

		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableTransfert_ediliasse);
		}


		/// <summary>
		/// Shows only the key: a record with iId 42 prints "42", and a freshly built record prints
		/// "0".
		/// </summary>
		public override string ToString()
		{
			return private_iId.ToString();
		}
		#region Propriétés (pour faciliter l'accès aux données de la propriété)

		/// <summary>
		/// No range or sign check, so any int is stored; setting 5 over an existing 5 skips the
		/// history call.
		/// </summary>
		public int iId
		{
			get { return private_iId; }
			set
			{
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}


		/// <summary>
		/// Capped at 4 characters. The comparison runs before truncation, so with "SARL" stored,
		/// setting "SARLU" counts as different. It is cut back to "SARL", and the history call
		/// still fires although the stored text is unchanged. Setting null over "" does nothing,
		/// because null is first turned into "".
		/// </summary>
		public string sJuridique
		{
			get { return private_sJuridique; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sJuridique)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 4)
					{
						value = value.Substring(0, 4);
					}
					private_sJuridique = value;
					AjouteHistoriqueModification("private_sJuridique");
				}
			}
		}


		/// <summary>
		/// Capped at 30 characters; a 35-character input keeps its first 30.
		/// </summary>
		public string sRs
		{
			get { return private_sRs; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sRs)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 30)
					{
						value = value.Substring(0, 30);
					}
					private_sRs = value;
					AjouteHistoriqueModification("private_sRs");
				}
			}
		}


		/// <summary>
		/// Capped at 4 characters: "12bis" is stored as "12bi".
		/// </summary>
		public string sNumVoie
		{
			get { return private_sNumVoie; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sNumVoie)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 4)
					{
						value = value.Substring(0, 4);
					}
					private_sNumVoie = value;
					AjouteHistoriqueModification("private_sNumVoie");
				}
			}
		}


		/// <summary>
		/// Capped at 27 characters, the same limit as sBureau and sCommune.
		/// </summary>
		public string sNatVoie
		{
			get { return private_sNatVoie; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sNatVoie)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 27)
					{
						value = value.Substring(0, 27);
					}
					private_sNatVoie = value;
					AjouteHistoriqueModification("private_sNatVoie");
				}
			}
		}


		/// <summary>
		/// Capped at 32 characters, the largest limit among these properties.
		/// </summary>
		public string sCplt
		{
			get { return private_sCplt; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sCplt)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 32)
					{
						value = value.Substring(0, 32);
					}
					private_sCplt = value;
					AjouteHistoriqueModification("private_sCplt");
				}
			}
		}


		/// <summary>
		/// Capped at 5 characters, so "750012" becomes "75001"; there is no check that the text is
		/// numeric.
		/// </summary>
		public string sPostal
		{
			get { return private_sPostal; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sPostal)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 5)
					{
						value = value.Substring(0, 5);
					}
					private_sPostal = value;
					AjouteHistoriqueModification("private_sPostal");
				}
			}
		}


		/// <summary>
		/// Capped at 27 characters; shorter text is stored exactly as given, with no trimming of
		/// spaces.
		/// </summary>
		public string sBureau
		{
			get { return private_sBureau; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sBureau)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 27)
					{
						value = value.Substring(0, 27);
					}
					private_sBureau = value;
					AjouteHistoriqueModification("private_sBureau");
				}
			}
		}


		/// <summary>
		/// Capped at 30 characters, like sRs.
		/// </summary>
		public string sExpert
		{
			get { return private_sExpert; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sExpert)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 30)
					{
						value = value.Substring(0, 30);
					}
					private_sExpert = value;
					AjouteHistoriqueModification("private_sExpert");
				}
			}
		}


		/// <summary>
		/// Capped at 7 characters; an 8-character value loses its last character.
		/// </summary>
		public string sNumRelais
		{
			get { return private_sNumRelais; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sNumRelais)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 7)
					{
						value = value.Substring(0, 7);
					}
					private_sNumRelais = value;
					AjouteHistoriqueModification("private_sNumRelais");
				}
			}
		}


		/// <summary>
		/// Capped at 27 characters; case and accents are kept as given.
		/// </summary>
		public string sCommune
		{
			get { return private_sCommune; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sCommune)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 27)
					{
						value = value.Substring(0, 27);
					}
					private_sCommune = value;
					AjouteHistoriqueModification("private_sCommune");
				}
			}
		}


		/// <summary>
		/// Capped at 20 characters with no format check, so letters are accepted as well as digits.
		/// </summary>
		public string sTel
		{
			get { return private_sTel; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sTel)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
					{
						value = value.Substring(0, 20);
					}
					private_sTel = value;
					AjouteHistoriqueModification("private_sTel");
				}
			}
		}


		/// <summary>
		/// Capped at 20 characters, with the same rules as sTel.
		/// </summary>
		public string sFax
		{
			get { return private_sFax; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sFax)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
					{
						value = value.Substring(0, 20);
					}
					private_sFax = value;
					AjouteHistoriqueModification("private_sFax");
				}
			}
		}


		/// <summary>
		/// Keeps a single character, so "IN" becomes "I". Setting "" or null over a stored value
		/// resets it to "" and reports the change.
		/// </summary>
		public string sSupport
		{
			get { return private_sSupport; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sSupport)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
					{
						value = value.Substring(0, 1);
					}
					private_sSupport = value;
					AjouteHistoriqueModification("private_sSupport");
				}
			}
		}
		#endregion
	}
}
