using System;


using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Extension;


namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Représente un enregistrement de la Table "EXTRA_COMPTABLE"
	/// </summary>
	[BRIDATOAttributTableBdd("EXTRA_COMPTABLE")]
	public class BRIDATOEnrExtra_comptable : BRIDATOEnr
	{
		public BRIDATOEnrExtra_comptable() { }
		public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableExtra_comptable); }


		/// <summary>
		/// Propriété représentant le champ "EC_CODE" Code
		/// (varchar (32))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.vbNullString, true, false, 1, 32)]
		private string private_sCode = "";
		public string sCode
		{
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if (value != private_sCode)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32);
					private_sCode = value;
					AjouteHistoriqueModification("private_sCode");
				}
			}
			get { return private_sCode; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_MOIS" Mois
		/// (tinyint (3))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_MOIS", false, "0", true, false, 1, 0)]
		private byte private_iMois;
		public byte iMois
		{
			set
			{
				if (value != private_iMois)
				{
					private_iMois = value;
					AjouteHistoriqueModification("private_iMois");
				}
			}
			get { return private_iMois; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_LIB" Lib
		/// (varchar (255))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.vbNullString, true, false, 1, 255)]
		private string private_sLib = "";
		public string sLib
		{
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if (value != private_sLib)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 255) value = value.Substring(0, 255);
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
			get { return private_sLib; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_REPRISE" Reprise
		/// (bit (1))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_REPRISE", false, "false", true, false, 1, 0)]
		private bool private_bReprise;
		public bool bReprise
		{
			set
			{
				if (value != private_bReprise)
				{
					private_bReprise = value;
					AjouteHistoriqueModification("private_bReprise");
				}
			}
			get { return private_bReprise; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V0" V0
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V0", false, "0", true, false, 1, 0)]
		private double private_rV0;
		public double rV0
		{
			set
			{
				if (value != private_rV0)
				{
					private_rV0 = value;
					AjouteHistoriqueModification("private_rV0");
				}
			}
			get { return private_rV0; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V1" V1
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V1", false, "0", true, false, 1, 0)]
		private double private_rV1;
		public double rV1
		{
			set
			{
				if (value != private_rV1)
				{
					private_rV1 = value;
					AjouteHistoriqueModification("private_rV1");
				}
			}
			get { return private_rV1; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V2" V2
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V2", false, "0", true, false, 1, 0)]
		private double private_rV2;
		public double rV2
		{
			set
			{
				if (value != private_rV2)
				{
					private_rV2 = value;
					AjouteHistoriqueModification("private_rV2");
				}
			}
			get { return private_rV2; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V3" V3
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V3", false, "0", true, false, 1, 0)]
		private double private_rV3;
		public double rV3
		{
			set
			{
				if (value != private_rV3)
				{
					private_rV3 = value;
					AjouteHistoriqueModification("private_rV3");
				}
			}
			get { return private_rV3; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V4" V4
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V4", false, "0", true, false, 1, 0)]
		private double private_rV4;
		public double rV4
		{
			set
			{
				if (value != private_rV4)
				{
					private_rV4 = value;
					AjouteHistoriqueModification("private_rV4");
				}
			}
			get { return private_rV4; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V5" V5
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V5", false, "0", true, false, 1, 0)]
		private double private_rV5;
		public double rV5
		{
			set
			{
				if (value != private_rV5)
				{
					private_rV5 = value;
					AjouteHistoriqueModification("private_rV5");
				}
			}
			get { return private_rV5; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V6" V6
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V6", false, "0", true, false, 1, 0)]
		private double private_rV6;
		public double rV6
		{
			set
			{
				if (value != private_rV6)
				{
					private_rV6 = value;
					AjouteHistoriqueModification("private_rV6");
				}
			}
			get { return private_rV6; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V7" V7
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V7", false, "0", true, false, 1, 0)]
		private double private_rV7;
		public double rV7
		{
			set
			{
				if (value != private_rV7)
				{
					private_rV7 = value;
					AjouteHistoriqueModification("private_rV7");
				}
			}
			get { return private_rV7; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V8" V8
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V8", false, "0", true, false, 1, 0)]
		private double private_rV8;
		public double rV8
		{
			set
			{
				if (value != private_rV8)
				{
					private_rV8 = value;
					AjouteHistoriqueModification("private_rV8");
				}
			}
			get { return private_rV8; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V9" V9
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V9", false, "0", true, false, 1, 0)]
		private double private_rV9;
		public double rV9
		{
			set
			{
				if (value != private_rV9)
				{
					private_rV9 = value;
					AjouteHistoriqueModification("private_rV9");
				}
			}
			get { return private_rV9; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_V10" V10
		/// (double (20))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_V10", false, "0", true, false, 1, 0)]
		private double private_rV10;
		public double rV10
		{
			set
			{
				if (value != private_rV10)
				{
					private_rV10 = value;
					AjouteHistoriqueModification("private_rV10");
				}
			}
			get { return private_rV10; }
		}


		/// <summary>
		/// Propriété représentant le champ "EC_ID" Id
		/// (int (10))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EC_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTOINCREMENT, true, false, 1, 0)]
		private int private_iId;
		/// <summary>
		/// ToString gives the key, so a record prints as its Id.
		/// </summary>
		public override String ToString() { return private_iId.ToString(); }
		public int iId
		{
			set
			{
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
			get { return private_iId; }
		}

	}


}
