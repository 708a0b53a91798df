/*
 * Maps one row of COMPTE_TIERS onto a change-tracked record, and BRIDATOTableCompte_tiers converts
 * it to and from the CompteTiers entity. The record holds an account code of up to 100 characters,
 * an integer tiers code, two flags and the CPT_TIERS_ID key. Each setter writes only on change and
 * logs the private field's name through AjouteHistoriqueModification. sCptCode also turns null
 * into "" and truncates to 100 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

using BRIDATO;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("COMPTE_TIERS", false, false)]
    public class BRIDATOEnrCompte_tiers : BRIDATOEnr
    {
        public BRIDATOEnrCompte_tiers() : base() { }
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCompte_tiers);
		}

		//Compte code
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 2, 100)]
		//SQL : [CPT_CODE] [char] (100) NOT NULL 
		private string private_sCptCode = ("");
        public string sCptCode
        {
			get
			{
				return private_sCptCode;
			}
			set
			{
				// The change test comes before truncation. A 101-character value whose first 100
				// characters equal the stored code still passes the test and is logged as a
				// modification.
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sCptCode)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 100)
					{
						value = value.Substring(0, 100);
					}
					private_sCptCode = value;
					AjouteHistoriqueModification("private_sCptCode");
				}
			}
        }

		//Tiers code
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TIERS_CODE", false, "0", true, false, 2, 0)]
		//SQL : [TIERS_CODE] [int] NOT NULL DEFAULT (0)
		private int private_iTiersCode = 0;

		/// <summary>
		/// A new object starts at 0, matching the column's DEFAULT (0).
		/// </summary>
		public int iTiersCode
		{
			get
			{
				return private_iTiersCode;
			}
			set
			{
				if (value != private_iTiersCode)
				{
					private_iTiersCode = value;
					AjouteHistoriqueModification("private_iTiersCode");
				}
			}
		}

		//Tiers commun
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TIERS_COMMUN", false, "true", true, false, 2, 0)]
		//SQL : [TIERS_COMMUN] [bit] NOT NULL DEFAULT (1)
		private bool private_bTiersCommun;
		/// <summary>
		/// The attribute text "true" and the SQL DEFAULT (1) both say true. The C# field of a fresh
		/// object, however, starts false until the setter or a load assigns it.
		/// </summary>
		public bool bTiersCommun
		{
			get
			{
				return private_bTiersCommun;
			}
			set
			{
				if (value != private_bTiersCommun)
				{
					private_bTiersCommun = value;
					AjouteHistoriqueModification("private_bTiersCommun");
				}
			}
		}

		//Compte tiers défaut
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CPT_TIERS_DEFAUT", false, "true", true, false, 2, 0)]
		//SQL : [CPT_TIERS_DEFAUT] [bit] NOT NULL DEFAULT (1)
		private bool private_bCptTiersDefaut;
		/// <summary>
		/// This has the same split as bTiersCommun: the attribute and SQL default are true, but a
		/// fresh object holds false.
		/// </summary>
		public bool bCptTiersDefaut
		{
			get
			{
				return private_bCptTiersDefaut;
			}
			set
			{
				if (value != private_bCptTiersDefaut)
				{
					private_bCptTiersDefaut = value;
					AjouteHistoriqueModification("private_bCptTiersDefaut");
				}
			}
		}

		/// <summary>
		/// Returns CPT_TIERS_ID as text, for example "15".
		/// </summary>
		public override string ToString()
		{
			return this.private_iId.ToString();
		}

		//Cpt Tiers Id
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CPT_TIERS_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.ID, true, true, 2, 0)]
		//SQL : [CPT_TIERS_ID] [int] NOT NULL
		private int private_iId;
		/// <summary>
		/// This is the only column here with true as the second attribute argument, and it is
		/// tagged ACDSQLConst.ID.
		/// </summary>
		public int iId
		{
			get
			{
				return private_iId;
			}
			set
			{
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
	}
}
