/*
 * Maps the MOTIF_ABS table to a record class. Its private fields carry BRIDATOAttributRubriqueBdd
 * column names and are changed through public properties. Each setter compares the new value with
 * the stored one; only when they differ does it store the value and call
 * AjouteHistoriqueModification with the private field's name, so an assignment that changes
 * nothing is not recorded. String setters first turn null into "" and some cut the value to a
 * fixed length, while numeric and boolean setters accept any value. getTypeBRIDATOTable names
 * BRIDATOTableMotif_abs as the matching table type, and ToString returns the code.
 */
using System;
using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant un motif d'absence
	///</summary>
	[BRIDATOAttributTableBdd("MOTIF_ABS", false, false)]
	public class BRIDATOEnrMotif_abs : BRIDATOEnr
	{
		#region Attributs Privés de bdd obligatoires

		/// <summary>
		/// This is the only field in this class whose attribute passes true as the second argument.
		/// ToString returns it, and sCode, unlike sLibelle, puts no length cap on it.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MOTIFABS_CODE", true, default(ACDSQLConst))]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("MOTIFABS_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd obligatoires

		#region Attributs Privés de bdd facultatifs

		/// <summary>
		/// iCouleurFond and iCouleurStylo are plain int columns that accept any int, negatives
		/// included, with no range check.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MOTIFABS_I_COULEUR_FOND", false, default(ACDSQLConst))]
		private int private_iCouleurFond = 0;

		[BRIDATOAttributRubriqueBdd("MOTIFABS_I_COULEUR_STYLO", false, default(ACDSQLConst))]
		private int private_iCouleurStylo = 0;

		[BRIDATOAttributRubriqueBdd("MOTIFABS_LIBCOUR", false, default(ACDSQLConst))]
		private string private_sLibcour = "";

		[BRIDATOAttributRubriqueBdd("MOTIFABS_I_ORDRE", false, default(ACDSQLConst))]
		private int private_iOrdre = 0;

		[BRIDATOAttributRubriqueBdd("MOTIFABS_B_DECOMPTE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.logique)]
		private bool private_bDecompte = false;

		[BRIDATOAttributRubriqueBdd("MOTIFABS_CAISSE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha20Maj)]
		private string private_sCaisse = "";

		[BRIDATOAttributRubriqueBdd("MOTIFABS_B_INVISIBLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.booleen)]
		private bool private_bInvisible = false;

		/// <summary>
		/// Int64 column reached through idIPdc; it starts at zero and its setter applies no range
		/// check.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MOTIFABS_I_PDC", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.nombreEntier)]
		private Int64 private_idIPdc = 0;

		[BRIDATOAttributRubriqueBdd("MOTIFABS_B_ALERTE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.nombreEntier)]
		private bool private_bAlerte = false;

		#endregion Attributs Privés de bdd facultatifs

		#region Constructeurs

		public BRIDATOEnrMotif_abs()
		{
		}

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{
			// Names the table type to use for this record.
			return typeof(BRIDATOTableMotif_abs);
		}

		public override string ToString()
		{
			// Returns the code as the record's text form. The field starts as "" and sCode never
			// stores null, so a record built with the default constructor yields "" here.
			return private_sCode.ToString();
		}

		#endregion Surcharges

		#region Accesseurs

		public string sCode
		{
			get
			{return private_sCode;}
			// Null and "" both become "", so setting null when the code is already "" counts as no
			// change and skips AjouteHistoriqueModification.
			set
			{if (value == null || value=="")
				{value = "";}				if (value != private_sCode)
				{
					private_sCode = value;
					// Passes the private field's name, not the property name, to
					// AjouteHistoriqueModification; every setter in this class does the same.
					AjouteHistoriqueModification("private_sCode");
				}
				return;
			}
		}

		public string sLibelle
		{
			get
			{return private_sLibelle;}
			set
			{
				if (value == null || value=="")
				{value = "";}				if (value != private_sLibelle)
				{
					// Truncation runs after the inequality check. Assigning a 130-character text
					// whose first 100 characters equal the stored label still stores the same 100
					// characters and reaches AjouteHistoriqueModification.
					if (value != null && value.Length > 100)
					{value = value.Substring(0,100);}					private_sLibelle = value;
					AjouteHistoriqueModification("private_sLibelle");
				}
				return;
			}
		}

		public int iCouleurFond
		{
			get
			{return private_iCouleurFond;}
			set
			{if (value != private_iCouleurFond)
				{
					private_iCouleurFond = value;
					AjouteHistoriqueModification("private_iCouleurFond");
				}
				return;
			}
		}

		public int iCouleurStylo
		{
			get
			{return private_iCouleurStylo;}
			set
			{if (value != private_iCouleurStylo)
				{
					private_iCouleurStylo = value;
					AjouteHistoriqueModification("private_iCouleurStylo");
				}
				return;
			}
		}

		public string sLibcour
		{
			get
			{return private_sLibcour;}
			set
			{
				if (value == null || value =="")
				{value = "";}				if (value != private_sLibcour)
				{
					// The short label is capped at 10 characters, e.g. "ABCDEFGHIJKL" is stored as
					// "ABCDEFGHIJ".
					if (value != null && value.Length > 10)
					{value = value.Substring(0,10);}					private_sLibcour = value;
					AjouteHistoriqueModification("private_sLibcour");
				}
				return;
			}
		}

		public int iOrdre
		{
			get
			{return private_iOrdre;}
			set
			{if (value != private_iOrdre)
				{
					private_iOrdre = value;
					AjouteHistoriqueModification("private_iOrdre");
				}
				return;
			}
		}

		public bool bDecompte
		{
			get
			{return private_bDecompte;}
			set
			{if (value != private_bDecompte)
				{
					private_bDecompte = value;
					AjouteHistoriqueModification("private_bDecompte");
				}
				return;
			}
		}

		public string sCaisse
		{
			get
			{return private_sCaisse;}
			set
			{if (value == null || value =="")
				{value = "";}				if (value != private_sCaisse)
				{
					// sCaisse keeps at most 20 characters; otherwise it is stored exactly as
					// given, with no case change in this setter.
					if (value != null && value.Length > 20)
					{value = value.Substring(0,20);}					private_sCaisse = value;
					AjouteHistoriqueModification("private_sCaisse");
				}
				return;
			}
		}

		public bool bInvisible
		{
			get
			{return private_bInvisible;}
			set
			{if (value != private_bInvisible)
				{
					private_bInvisible = value;
					AjouteHistoriqueModification("private_bInvisible");
				}
				return;
			}
		}

		public Int64 idIPdc
		{
			get
			{return private_idIPdc;}
			set
			{if (value != private_idIPdc)
				{
					private_idIPdc = value;
					AjouteHistoriqueModification("private_idIPdc");
				}
				return;
			}
		}

		public bool bAlerte
		{
			get
			{return private_bAlerte;}
			set
			{if (value != private_bAlerte)
				{
					private_bAlerte = value;
					AjouteHistoriqueModification("private_bAlerte");
				}
				return;
			}
		}

		#endregion Accesseurs
	}
}
