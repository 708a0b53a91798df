/*
 * Represents one row of the ECRITURE table as a change-tracked record. Each private field carries
 * a BRIDATOAttributRubriqueBdd attribute that ties it to a column, and a public property wraps it.
 * Every setter compares the incoming value with the stored one and passes the backing field's name
 * to AjouteHistoriqueModification on the base only when they differ. String setters also turn null
 * into "" and cut the value to the length given in the field's attribute. BRIDATOTableEcriture
 * reads and fills these properties when it converts between records and Ecriture entities.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// The class attribute ties this record type to the ECRITURE table; getTypeBRIDATOTable names
	/// the table class that manages it.
	/// </summary>
	[BRIDATOAttributTableBdd("ECRITURE", false)]
	public class BRIDATOEnrEcriture : BRIDATOEnr
	{
		#region Constructeurs

		/// <summary>
		/// The constructor sets nothing, so fields keep their initializers: numbers 0, strings "",
		/// the bool false, and DateTime fields default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public BRIDATOEnrEcriture()
		{
		}

		#endregion
		#region Methodes

		/// <summary>
		/// Links the record to BRIDATOTableEcriture, whose getTypeEnregistrement returns this type
		/// in turn, so the two types are paired.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableEcriture);
		}

		/// <summary>
		/// Shows only the ECR_CODE value, for example "42" for id 42, so two different rows with
		/// the same id print the same.
		/// </summary>
		public override string ToString()
		{
			return private_iId.ToString();
		}

		#endregion

		#region Champs


		/// <summary>
		/// ECR_CODE is the only column whose second attribute argument is true, and it is the value
		/// the table uses as iId in lookups and deletes.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true)]
		private int private_iId = 0;



		[BRIDATOAttributRubriqueBdd("ECR_ANNEE", false, "0")]
		private Int16 private_iAnnee = 0;


		[BRIDATOAttributRubriqueBdd("ECR_MOIS", false, "0")]
		private byte private_iMois = 0;


		/// <summary>
		/// For string columns the last two attribute arguments are 1 and a length, and the setter
		/// truncates to that length: 1 here.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECR_MON", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 1)]
		private string private_sMon = "";


		[BRIDATOAttributRubriqueBdd("ECR_EIC", false, "0")]
		private int private_iEic = 0;


		/// <summary>
		/// DateTime columns also carry a length of 8 in the attribute, but their setters do no
		/// truncation or normalization.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECR_TRANS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 8)]
		private DateTime private_dTrans;


		/// <summary>
		/// Unlike the numeric columns, whose default argument is "0", the bool column uses "false".
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECR_EXT", false, "false")]
		private bool private_bExt = false;


		[BRIDATOAttributRubriqueBdd("ECR_REF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 32)]
		private string private_sRef = "";


		[BRIDATOAttributRubriqueBdd("JNL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 4)]
		private string private_sJnlCode = "";


		[BRIDATOAttributRubriqueBdd("ECR_GED", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 32)]
		private string private_sGed = "";


		[BRIDATOAttributRubriqueBdd("ECR_COL_BLOQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 10)]
		private string private_sColBloque = "";


		[BRIDATOAttributRubriqueBdd("ECR_CODE_MDB", false, "0")]
		private int private_iCodeMdb = 0;


		[BRIDATOAttributRubriqueBdd("ECR_DATE_IMPORT", false, "0", true, false, 1, 8)]
		private DateTime private_dDateImport;


		[BRIDATOAttributRubriqueBdd("ECR_DATE_SAI", false, "0", true, false, 1, 8)]
		private DateTime private_dDateSai;


		[BRIDATOAttributRubriqueBdd("ECR_COL_SAI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 10)]
		private string private_sColSai = "";


		[BRIDATOAttributRubriqueBdd("ECR_DATE_VAL", false, "0", true, false, 1, 8)]
		private DateTime private_dDateVal;


		[BRIDATOAttributRubriqueBdd("ECR_COL_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 10)]
		private string private_sColVal = "";


		[BRIDATOAttributRubriqueBdd("ECR_NUM_FEC", false, "0")]
		private int private_iNumFec = 0;


		[BRIDATOAttributRubriqueBdd("ECR_ICOMPTA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 8)]
		private DateTime private_dIcompta;


		[BRIDATOAttributRubriqueBdd("ECR_URL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 255)]
		private string private_sUrl = "";


		/// <summary>
		/// ECR_NOTE is the only string column whose attribute has no length arguments.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECR_NOTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut)]
		private string private_sNote = "";


		[BRIDATOAttributRubriqueBdd("ECR_STATUT", false, "0")]
		private int private_iStatut = 0;


		[BRIDATOAttributRubriqueBdd("ECR_VERIF_PANIERE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 1)]
		private string private_sVerifPaniere = "";


		[BRIDATOAttributRubriqueBdd("ECR_ENCOURS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 10)]
		private string private_sEncours = "";


		[BRIDATOAttributRubriqueBdd("ECR_DATE_VALEUR_ICOMPTE", false, "0", true, false, 1, 8)]
		private DateTime private_dDateValeurIcompte;


		[BRIDATOAttributRubriqueBdd("ECR_VERIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeValeurParDefaut, true, false, 1, 1)]
		private string private_sVerif = "";

		#endregion

		#region Proprietes

		public int iId
		{
			get
			{
				return private_iId;
			}

			set
			{
				// Because the comparison comes first, assigning the current value reports nothing;
				// for example, setting 0 on a new record leaves its history untouched.
				if (value != private_iId)
				{
					private_iId = value;
					// The string passed is the backing field's name, not the property's name, so
					// renaming a field means changing this literal too.
					base.AjouteHistoriqueModification("private_iId");
				}
			}
		}

		public Int16 iAnnee
		{
			get
			{
				return private_iAnnee;
			}

			set
			{
				if (value != private_iAnnee)
				{
					private_iAnnee = value;
					base.AjouteHistoriqueModification("private_iAnnee");
				}
			}
		}

		public byte iMois
		{
			get
			{
				return private_iMois;
			}

			set
			{
				if (value != private_iMois)
				{
					private_iMois = value;
					base.AjouteHistoriqueModification("private_iMois");
				}
			}
		}

		public string sMon
		{
			get
			{
				return private_sMon;
			}

			set
			{
				// Null and "" are treated the same, so this field never holds null and assigning
				// null to a field holding "" reports no change.
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				// The change test runs before truncation. For example, with "A" stored, assigning
				// "AB" passes the test, is cut to "A", stores the same value, and is still
				// reported as a modification.
				if (value != private_sMon)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
					{
						value = value.Substring(0, 1);
					}
					private_sMon = value;
					base.AjouteHistoriqueModification("private_sMon");
				}
			}
		}

		public int iEic
		{
			get
			{
				return private_iEic;
			}

			set
			{
				if (value != private_iEic)
				{
					private_iEic = value;
					base.AjouteHistoriqueModification("private_iEic");
				}
			}
		}

		public DateTime dTrans
		{
			get
			{
				return private_dTrans;
			}

			set
			{
				// DateTime inequality compares ticks only, so a value with the same ticks but a
				// different Kind counts as unchanged and is not stored.
				if (value != private_dTrans)
				{
					private_dTrans = value;
					base.AjouteHistoriqueModification("private_dTrans");
				}
			}
		}

		public bool bExt
		{
			get
			{
				return private_bExt;
			}

			set
			{
				if (value != private_bExt)
				{
					private_bExt = value;
					base.AjouteHistoriqueModification("private_bExt");
				}
			}
		}

		public string sRef
		{
			get
			{
				return private_sRef;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sRef)
				{
					// Cuts the reference to the 32 characters declared in its attribute, so "x"
					// repeated 40 times is stored as 32 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 32)
					{
						value = value.Substring(0, 32);
					}
					private_sRef = value;
					base.AjouteHistoriqueModification("private_sRef");
				}
			}
		}

		public string sJnlCode
		{
			get
			{
				return private_sJnlCode;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sJnlCode)
				{
					// Cuts the journal code to 4 characters, for example "ABCDEF" becomes "ABCD",
					// which is the form the table's JnlCode queries compare against.
					if (!string.IsNullOrEmpty(value) && value.Length > 4)
					{
						value = value.Substring(0, 4);
					}
					private_sJnlCode = value;
					base.AjouteHistoriqueModification("private_sJnlCode");
				}
			}
		}

		public string sGed
		{
			get
			{
				return private_sGed;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sGed)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 32)
					{
						// Same 32-character limit as sRef, as the attribute declares.
						value = value.Substring(0, 32);
					}
					private_sGed = value;
					base.AjouteHistoriqueModification("private_sGed");
				}
			}
		}

		public string sColBloque
		{
			get
			{
				return private_sColBloque;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sColBloque)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						// The user-style columns ColBloque, ColSai, ColVal and Encours all share
						// this 10-character limit.
						value = value.Substring(0, 10);
					}
					private_sColBloque = value;
					base.AjouteHistoriqueModification("private_sColBloque");
				}
			}
		}

		public int iCodeMdb
		{
			get
			{
				return private_iCodeMdb;
			}

			set
			{
				if (value != private_iCodeMdb)
				{
					private_iCodeMdb = value;
					base.AjouteHistoriqueModification("private_iCodeMdb");
				}
			}
		}

		public DateTime dDateImport
		{
			get
			{
				return private_dDateImport;
			}

			set
			{
				if (value != private_dDateImport)
				{
					private_dDateImport = value;
					base.AjouteHistoriqueModification("private_dDateImport");
				}
			}
		}

		public DateTime dDateSai
		{
			get
			{
				return private_dDateSai;
			}

			set
			{
				if (value != private_dDateSai)
				{
					private_dDateSai = value;
					base.AjouteHistoriqueModification("private_dDateSai");
				}
			}
		}

		public string sColSai
		{
			get
			{
				return private_sColSai;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sColSai)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					private_sColSai = value;
					base.AjouteHistoriqueModification("private_sColSai");
				}
			}
		}

		public DateTime dDateVal
		{
			get
			{
				return private_dDateVal;
			}

			set
			{
				if (value != private_dDateVal)
				{
					private_dDateVal = value;
					base.AjouteHistoriqueModification("private_dDateVal");
				}
			}
		}

		public string sColVal
		{
			get
			{
				return private_sColVal;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sColVal)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					private_sColVal = value;
					base.AjouteHistoriqueModification("private_sColVal");
				}
			}
		}

		public int iNumFec
		{
			get
			{
				return private_iNumFec;
			}

			set
			{
				if (value != private_iNumFec)
				{
					private_iNumFec = value;
					base.AjouteHistoriqueModification("private_iNumFec");
				}
			}
		}

		public DateTime dIcompta
		{
			get
			{
				return private_dIcompta;
			}

			set
			{
				if (value != private_dIcompta)
				{
					private_dIcompta = value;
					base.AjouteHistoriqueModification("private_dIcompta");
				}
			}
		}

		public string sUrl
		{
			get
			{
				return private_sUrl;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sUrl)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 255)
					{
						// 255 is the longest limit on this record and matches the ECR_URL
						// attribute.
						value = value.Substring(0, 255);
					}
					private_sUrl = value;
					base.AjouteHistoriqueModification("private_sUrl");
				}
			}
		}

		public string sNote
		{
			get
			{
				return private_sNote;
			}

			set
			{
				// Note gets the same null-to-empty normalization as the other strings before the
				// change test.
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sNote)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > int.MaxValue)
					{
						value = value.Substring(0, 2147483646);
					}
					private_sNote = value;
					base.AjouteHistoriqueModification("private_sNote");
				}
			}
		}

		public int iStatut
		{
			get
			{
				return private_iStatut;
			}

			set
			{
				if (value != private_iStatut)
				{
					private_iStatut = value;
					base.AjouteHistoriqueModification("private_iStatut");
				}
			}
		}

		public string sVerifPaniere
		{
			get
			{
				return private_sVerifPaniere;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sVerifPaniere)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
					{
						// Single-character flag, like sMon and sVerif: any longer input keeps only
						// its first character.
						value = value.Substring(0, 1);
					}
					private_sVerifPaniere = value;
					base.AjouteHistoriqueModification("private_sVerifPaniere");
				}
			}
		}

		public string sEncours
		{
			get
			{
				return private_sEncours;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sEncours)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					private_sEncours = value;
					base.AjouteHistoriqueModification("private_sEncours");
				}
			}
		}

		public DateTime dDateValeurIcompte
		{
			get
			{
				return private_dDateValeurIcompte;
			}

			set
			{
				if (value != private_dDateValeurIcompte)
				{
					private_dDateValeurIcompte = value;
					base.AjouteHistoriqueModification("private_dDateValeurIcompte");
				}
			}
		}

		public string sVerif
		{
			get
			{
				return private_sVerif;
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sVerif)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 1)
					{
						// Last string setter; it follows the same normalize, compare, truncate and
						// report order as the others.
						value = value.Substring(0, 1);
					}
					private_sVerif = value;
					base.AjouteHistoriqueModification("private_sVerif");
				}
			}
		}

		#endregion
	}
}
