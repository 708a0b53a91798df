/*
 * Maps one row of the COMPTE_RECIPROQUE table onto a record object. Each private field carries an
 * attribute giving its column name, its constraint and, for char columns, its width (10 or 13),
 * and these are read by the BRIDATO.SQL layer. Every public setter writes its field only when the
 * value differs, then passes the private field's name to AjouteHistoriqueModification so the base
 * record knows which columns changed. String setters also turn null into "" and cut text to the
 * column width. getTypeBRIDATOTable links the record to BRIDATOTableCompte_reciproque, which
 * converts it to and from the CompteReciproque entity.
 */
using System;
using System.ComponentModel.DataAnnotations;

using BRIDATO;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("COMPTE_RECIPROQUE", false, false)]
    public class BRIDATOEnrCompte_reciproque : BRIDATOEnr
    {
        public BRIDATOEnrCompte_reciproque() : base() { }
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCompte_reciproque);
		}

		/// <summary>
		/// Returns the CR_CODE value as text, so a record with id 42 shows as "42".
		/// </summary>
		public override string ToString()
		{
			return this.private_iId.ToString();
		}

		//Compte Reciproque ID
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 1, 0)]
		//SQL : [CR_CODE] [int] NOT NULL
		private int private_iId;
		/// <summary>
		/// Among this class's columns, only CR_CODE has true as the second attribute argument, and
		/// its comment marks it as the ID.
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
					// The string passed is the private field's name, not the property's. The same
					// convention holds in every setter here.
					AjouteHistoriqueModification("private_iId");
				}
			}
		}

		//Lot
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_LOT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 1, 0)]
		//SQL : [CR_LOT] [int] NOT NULL 
		private int private_iLot = 0;

		public int iLot
		{
			get
			{
				return private_iLot;
			}
			set
			{
				if (value != private_iLot)
				{
					private_iLot = value;
					AjouteHistoriqueModification("private_iLot");
				}
			}
		}

		//Dossier
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_DOS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 1, 10)]
		//SQL : [CR_DOS] [char] (10) NOT NULL 
		private string private_sDos = ("");
        public string sDos
        {
			get
			{
				return private_sDos;
			}
			set
			{
				// Null and "" both become "", so the field never holds null. Setting null on an
				// already empty field records no change.
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				// The change test runs before truncation. With "ABCDEFGHIJ" stored, setting
				// "ABCDEFGHIJK" passes the test, is cut back to the same ten characters and is
				// still logged as a modification.
				if (value != private_sDos)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					private_sDos = value;
					AjouteHistoriqueModification("private_sDos");
				}
			}
        }
		
		//Compte
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_CPT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 1, 13)]
		//SQL : [CR_CPT] [char] (13) NOT NULL 
		private string private_sCpt = ("");
        public string sCpt
        {
			get
			{
				return private_sCpt;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sCpt)
				{
					// Same width rule as sDos, at the 13-character width of CR_CPT: a 15-character
					// code keeps only its first 13 characters.
					if (!String.IsNullOrEmpty(value) && value.Length > 13)
					{
						value = value.Substring(0, 13);
					}
					private_sCpt = value;
					AjouteHistoriqueModification("private_sCpt");
				}
			}
        }
		
		//Dossier parallèle
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_DOS_PARA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 1, 10)]
		//SQL : [CR_DOS_PARA] [char] (10) NOT NULL 
		private string private_sDosPara = ("");
        public string sDosPara
        {
			get
			{
				return private_sDosPara;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sDosPara)
				{
					// The parallel dossier follows the same 10-character rule as sDos.
					if (!String.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					private_sDosPara = value;
					AjouteHistoriqueModification("private_sDosPara");
				}
			}
        }

		//Compte parallèle
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_CPT_PARA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 1, 13)]
		//SQL : [CR_CPT_PARA] [char] (13) NOT NULL 
		private string private_sCptPara = ("");
        public string sCptPara
        {
			get
			{
				return private_sCptPara;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sCptPara)
				{
					// The parallel account follows the same 13-character rule as sCpt.
					if (!String.IsNullOrEmpty(value) && value.Length > 13)
					{
						value = value.Substring(0, 13);
					}
					private_sCptPara = value;
					AjouteHistoriqueModification("private_sCptPara");
				}
			}
        }

		//Rupture
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_RUPT", false, "false", true, false, 1, 0)]
		//SQL : [CR_RUPT] [bit] NOT NULL DEFAULT (0)
		private bool private_bRupt;
		/// <summary>
		/// A new object starts at false, the same as the column's DEFAULT (0) and the "false" text
		/// in its attribute.
		/// </summary>
		public bool bRupt
		{
			get
			{
				return private_bRupt;
			}
			set
			{
				if (value != private_bRupt)
				{
					private_bRupt = value;
					AjouteHistoriqueModification("private_bRupt");
				}
			}
		}

		//Commentaire
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_COMMENTAIRE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.IS_NOT_NULL, true, false, 1, 0)]
		//SQL : [CR_COMMENTAIRE] [text] NOT NULL 
		private string private_sCommentaire = ("");
        public string sCommentaire
        {
			get
			{
				return private_sCommentaire;
			}
			set
			{
				// CR_COMMENTAIRE is a text column with 0 as the attribute size. Null becomes ""
				// here, as in the other string setters.
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sCommentaire)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue)
					{
						value = value.Substring(0, int.MaxValue - 1);
					}
					private_sCommentaire = value;
					AjouteHistoriqueModification("private_sCommentaire");
				}
			}
        }
	}
}
