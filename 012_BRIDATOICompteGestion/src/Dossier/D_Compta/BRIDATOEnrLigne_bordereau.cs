/*
 * Maps one row of the LIGNE_BORDEREAU table to a record object, and the attributes pair each
 * private field with a column. Each public property setter writes its field only when the value
 * changes, then passes the private field name to AjouteHistoriqueModification, so only changed
 * columns are noted. String setters turn null into an empty string and cut the text to the length
 * that also appears as the last attribute argument. getTypeBRIDATOTable gives the matching table
 * class.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATO.SQL.BRIDATOAttributTableBdd("LIGNE_BORDEREAU", false, false)]
	public class BRIDATOEnrLigne_bordereau:BRIDATO.SQL.BRIDATOEnr
	{
		/// <summary>
		/// LB_CODE is the only column in this record with true as the second attribute argument,
		/// and ToString returns this id.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LB_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
		private int private_iId = new int();
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LB_TIREUR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 20)]
		private string private_sTireur = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LB_PAYEUR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 20)]
		private string private_sPayeur = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LB_PIECE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 16)]
		private string private_sPiece = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LB_MONTANT", false, "0", true, false, 1, 0)]
		private double private_rMontant = new double();
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BOR_CODE", false, "0", true, false, 1, 0)]
		private int private_iBorCode = new int();
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 13)]
		private string private_sCptCode = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LB_LE_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
		private string private_sLeCode = "";

		public BRIDATOEnrLigne_bordereau()		
		{		
		}

		/// <summary>
		/// Links the record to BRIDATOTableLigne_bordereau, which converts these records to and
		/// from LigneBordereau entities.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_bordereau);
		}
		public override string ToString()
		{
			return private_iId.ToString();
		}
		
		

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
					// The name recorded as modified is the private field name, not the property
					// name.
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
		public string sTireur
		{
			get 
			{ 
			   return private_sTireur; 
			}
			set
			{
				// Null becomes an empty string first, so setting null on a field that is already
				// empty counts as no change.
				if(string.IsNullOrEmpty(value)){value = "";}
				// The comparison happens before truncation. If the stored value has 20 characters,
				// setting a 25-character string that starts with it still records a modification,
				// even though the stored text ends up the same.
				if (value != private_sTireur)
				{
			        if (!string.IsNullOrEmpty(value))
					{
			        // One Substring already brings the value down to 20 characters, so the loop
			        // body runs at most once.
			        while (value.Length > 20) { value = value.Substring(0, 20); }
					}
					private_sTireur = value;
					AjouteHistoriqueModification("private_sTireur");
				}
			}
		}
		public string sPayeur
		{
			get 
			{ 
			   return private_sPayeur; 
			}
			set
			{
				if(string.IsNullOrEmpty(value)){value = "";}
				if (value != private_sPayeur)
				{
			        if (!string.IsNullOrEmpty(value))
					{
			        while (value.Length > 20) { value = value.Substring(0, 20); }
					}
					private_sPayeur = value;
					AjouteHistoriqueModification("private_sPayeur");
				}
			}
		}
		public string sPiece
		{
			get 
			{ 
			   return private_sPiece; 
			}
			set
			{
				if(string.IsNullOrEmpty(value)){value = "";}
				if (value != private_sPiece)
				{
			        if (!string.IsNullOrEmpty(value))
					{
			        // sPiece keeps at most 16 characters, so an 18-character piece number loses
			        // its last 2.
			        while (value.Length > 16) { value = value.Substring(0, 16); }
					}
					private_sPiece = value;
					AjouteHistoriqueModification("private_sPiece");
				}
			}
		}
		public double rMontant
		{
			get 
			{ 
			   return private_rMontant; 
			}
			set
			{
				// The doubles are compared exactly, so any difference in the amount, however
				// small, is recorded.
				if (value != private_rMontant)
				{
					private_rMontant = value;
					AjouteHistoriqueModification("private_rMontant");
				}
			}
		}
		public int iBorCode
		{
			get 
			{ 
			   return private_iBorCode; 
			}
			set
			{
				if (value != private_iBorCode)
				{
					private_iBorCode = value;
					AjouteHistoriqueModification("private_iBorCode");
				}
			}
		}
		public string sCptCode
		{
			get 
			{ 
			   return private_sCptCode; 
			}
			set
			{
				if(string.IsNullOrEmpty(value)){value = "";}
				if (value != private_sCptCode)
				{
			        if (!string.IsNullOrEmpty(value))
					{
			        // Account codes are cut to 13 characters, matching the last attribute argument
			        // of CPT_CODE.
			        while (value.Length > 13) { value = value.Substring(0, 13); }
					}
					private_sCptCode = value;
					AjouteHistoriqueModification("private_sCptCode");
				}
			}
		}
		public string sLeCode
		{
			get 
			{ 
			   return private_sLeCode; 
			}
			set
			{
				if(string.IsNullOrEmpty(value)){value = "";}
				if (value != private_sLeCode)
				{
			        if (!string.IsNullOrEmpty(value))
					{
			        while (value.Length > int.MaxValue) { value = value.Substring(0, 2147483646); }
					}
					private_sLeCode = value;
					AjouteHistoriqueModification("private_sLeCode");
				}
			}
		}
	}
}
