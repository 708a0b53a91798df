/*
 * Maps one HISTO_ECRITURE row onto a record object; this partial declaration holds the column
 * fields and their properties. Each field's BRIDATOAttributRubriqueBdd names its column. HEC_CODE
 * uses the AUTO_INCREMENT constant, while the other columns use AUCUNE or NUL. Every setter
 * returns early when the value is unchanged; otherwise it stores the value and passes the
 * backing-field name to AjouteHistoriqueModification. Most string setters also turn null into "",
 * and several cut text to the column width. BRIDATOTableHisto_ecriture copies these properties to
 * and from HistoEcriture entities.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Utils.ComposantsUtils;
using BRIDATO;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATOAttributTableBdd("HISTO_ECRITURE", false, false)]
	public partial class BRIDATOEnrHisto_ecriture : BRIDATOEnr
	{
		#region prive

		/// <summary>
		/// Key column marked AUTO_INCREMENT, unlike HANA_CODE in the analytic record. It starts at
		/// 0, and the table's EntiteToEnr treats Id 0 as a row not yet saved and builds a fresh
		/// record for it.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HEC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO_INCREMENT, true, false)]
		private int private_iId = 0;
		[BRIDATOAttributRubriqueBdd("HEC_ANNEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private int private_iAnnee = 0;
		[BRIDATOAttributRubriqueBdd("HEC_MOIS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private int private_iMois = 0;
		/// <summary>
		/// The width 100 matches the truncation in sMon. Likewise JNL_CODE declares 3; HEC_REF,
		/// HEC_GED, HEC_COLSAI and HEC_COLVAL declare 20; and HEC_URL declares 150. Each width is
		/// mirrored by its setter.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HEC_MON", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 100)]
		private string private_sMon = "";
		/// <summary>
		/// Unlike the other text fields, this one starts as null and its setter keeps null, so an
		/// absent journal code stays distinct from an empty one.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("JNL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NUL, true, false, 3)]
		private string private_sJnlCode = null;
		[BRIDATOAttributRubriqueBdd("HEC_REF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 20)]
		private string private_sRef = "";
		[BRIDATOAttributRubriqueBdd("HEC_GED", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 20)]
		private string private_sGed = "";
		/// <summary>
		/// Both date fields start at the fixed value built here, not at DateTime.MinValue.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HEC_DATESAI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private DateTime private_dDateSai = new DateTime(1970, 1, 1);
		[BRIDATOAttributRubriqueBdd("HEC_COLSAI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 20)]
		private string private_sColSai = "";
		[BRIDATOAttributRubriqueBdd("HEC_DATEVAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private DateTime private_dDateVal = new DateTime(1970, 1, 1);
		[BRIDATOAttributRubriqueBdd("HEC_COLVAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 20)]
		private string private_sColVal = "";
		[BRIDATOAttributRubriqueBdd("HEC_URL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 150)]
		private string private_sUrl = "";
		/// <summary>
		/// HEC_NOTE declares no width and sNote does not truncate; sVerifPaniere and sVerif
		/// likewise only turn null into "".
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HEC_NOTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private string private_sNote = "";
		[BRIDATOAttributRubriqueBdd("HEC_EXT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private bool private_bExt = false;
		[BRIDATOAttributRubriqueBdd("HEC_NUMFEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private int private_iNumFec = 0;
		/// <summary>
		/// Status starts at 1, not 0, until CopieEntiteToEnr copies the entity's Statut onto the
		/// record.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HEC_STATUT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private int private_iStatut = (int)1;
		[BRIDATOAttributRubriqueBdd("HEC_VERIF_PANIERE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private string private_sVerifPaniere = "";
		[BRIDATOAttributRubriqueBdd("HEC_VERIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private string private_sVerif = "";

		#endregion

		#region public

		public BRIDATOEnrHisto_ecriture()
		{

		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableHisto_ecriture);
		}

		public override string ToString()
		{
			return private_iId.ToString();
		}

		
		public int iId { get
			{  
				return private_iId;
			} 
			set 
			{
				if (value==private_iId) 
					return;
				private_iId = value;
				AjouteHistoriqueModification("private_iId");
			} 
		}
		public int iAnnee { get
			{  
				return private_iAnnee;
			} 
			set 
			{
				if (value==private_iAnnee) 
					return;
				private_iAnnee = value;
				AjouteHistoriqueModification("private_iAnnee");
			} 
		}
		public int iMois { get
			{  
				return private_iMois;
			} 
			set 
			{
				if (value==private_iMois) 
					return;
				private_iMois = value;
				AjouteHistoriqueModification("private_iMois");
			} 
		}
		public string sMon { get
			{  
				return private_sMon;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sMon) 
					return;
				// Text is cut at 100 characters, matching the width declared on private_sMon.
				if (!String.IsNullOrEmpty(value) && value.Length>100)
					value = value.Substring(0, 100);
				private_sMon = value;
				AjouteHistoriqueModification("private_sMon");
			} 
		}
		public string sJnlCode { get
			{  
				return private_sJnlCode;
			} 
			set 
			{
				// Null is not normalised here. Assigning null over a stored code records a change
				// and stores null, and "" is stored as given.
				if (value==private_sJnlCode) 
					return;
				// Codes longer than 3 characters are cut, so "ACHAT" becomes "ACH".
				if (!String.IsNullOrEmpty(value) && value.Length>3)
					value = value.Substring(0, 3);
				private_sJnlCode = value;
				AjouteHistoriqueModification("private_sJnlCode");
			} 
		}
		public string sRef { get
			{  
				return private_sRef;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sRef) 
					return;
				if (!String.IsNullOrEmpty(value) && value.Length>20)
					value = value.Substring(0, 20);
				private_sRef = value;
				AjouteHistoriqueModification("private_sRef");
			} 
		}
		public string sGed { get
			{  
				return private_sGed;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sGed) 
					return;
				if (!String.IsNullOrEmpty(value) && value.Length>20)
					value = value.Substring(0, 20);
				private_sGed = value;
				AjouteHistoriqueModification("private_sGed");
			} 
		}
		public DateTime dDateSai { get
			{  
				return private_dDateSai;
			} 
			set 
			{
				// DateTime equality compares ticks only, so the same instant with a different Kind
				// counts as unchanged and is not recorded.
				if (value==private_dDateSai) 
					return;
				private_dDateSai = value;
				AjouteHistoriqueModification("private_dDateSai");
			} 
		}
		public string sColSai { get
			{  
				return private_sColSai;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sColSai) 
					return;
				if (!String.IsNullOrEmpty(value) && value.Length>20)
					value = value.Substring(0, 20);
				private_sColSai = value;
				AjouteHistoriqueModification("private_sColSai");
			} 
		}
		public DateTime dDateVal { get
			{  
				return private_dDateVal;
			} 
			set 
			{
				if (value==private_dDateVal) 
					return;
				private_dDateVal = value;
				AjouteHistoriqueModification("private_dDateVal");
			} 
		}
		public string sColVal { get
			{  
				return private_sColVal;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sColVal) 
					return;
				if (!String.IsNullOrEmpty(value) && value.Length>20)
					value = value.Substring(0, 20);
				private_sColVal = value;
				AjouteHistoriqueModification("private_sColVal");
			} 
		}
		public string sUrl { get
			{  
				return private_sUrl;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sUrl) 
					return;
				// URLs over 150 characters keep only their first 150, matching HEC_URL's declared
				// width.
				if (!String.IsNullOrEmpty(value) && value.Length>150)
					value = value.Substring(0, 150);
				private_sUrl = value;
				AjouteHistoriqueModification("private_sUrl");
			} 
		}
		public string sNote { get
			{  
				return private_sNote;
			} 
			set 
			{
				// Note text is stored at any length; only null is turned into "".
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sNote) 
					return;
				private_sNote = value;
				AjouteHistoriqueModification("private_sNote");
			} 
		}
		public bool bExt { get
			{  
				return private_bExt;
			} 
			set 
			{
				if (value==private_bExt) 
					return;
				private_bExt = value;
				AjouteHistoriqueModification("private_bExt");
			} 
		}
		public int iNumFec { get
			{  
				return private_iNumFec;
			} 
			set 
			{
				if (value==private_iNumFec) 
					return;
				private_iNumFec = value;
				AjouteHistoriqueModification("private_iNumFec");
			} 
		}
		public int iStatut { get
			{  
				return private_iStatut;
			} 
			set 
			{
				if (value==private_iStatut) 
					return;
				private_iStatut = value;
				AjouteHistoriqueModification("private_iStatut");
			} 
		}
		public string sVerifPaniere { get
			{  
				return private_sVerifPaniere;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sVerifPaniere) 
					return;
				private_sVerifPaniere = value;
				AjouteHistoriqueModification("private_sVerifPaniere");
			} 
		}
		public string sVerif { get
			{  
				return private_sVerif;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sVerif) 
					return;
				private_sVerif = value;
				AjouteHistoriqueModification("private_sVerif");
			} 
		}
		

		#endregion

	}
}
