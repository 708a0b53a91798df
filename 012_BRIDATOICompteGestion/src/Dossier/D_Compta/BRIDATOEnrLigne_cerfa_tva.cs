/*
 * Maps one row of LIGNE_CERFA_TVA to a record holding an id, a reference, an HT amount, a TVA
 * amount, a text and an optional CT_CODE link. Setters store a value only when it differs from the
 * current one, then pass the private field name to AjouteHistoriqueModification. String setters
 * replace null with an empty string and cut the text to the length given as the last attribute
 * argument.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATO.SQL.BRIDATOAttributTableBdd("LIGNE_CERFA_TVA", false, false)]
	public class BRIDATOEnrLigne_cerfa_tva:BRIDATO.SQL.BRIDATOEnr
	{
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LCT_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 0)]
		private int private_iId = new int();
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LCT_REF", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 32)]
		private string private_sRef = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LCT_HT", false, "0", true, false, 1, 0)]
		private double private_rHt = new double();
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LCT_TVA", false, "0", true, false, 1, 0)]
		private double private_rTva = new double();
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LCT_TEXTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.VIDE, true, false, 1, 128)]
		private string private_sTexte = "";
		/// <summary>
		/// CT_CODE is the only nullable column here, and unlike the others its attribute uses the
		/// NULL default and true as the fifth argument.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CT_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, true, 1, 0)]
		private Nullable<int> private_iCtCode = new Nullable<int>();

		public BRIDATOEnrLigne_cerfa_tva()		
		{		
		}

		public override Type getTypeBRIDATOTable()
		{
			// Points to the table class that deletes these rows together with their linked
			// saisie_ht rows.
			return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_cerfa_tva);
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
					AjouteHistoriqueModification("private_iId");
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
				if(string.IsNullOrEmpty(value)){value = "";}
				if (value != private_sRef)
				{
			        if (!string.IsNullOrEmpty(value))
					{
			        // References are cut to 32 characters.
			        while (value.Length > 32) { value = value.Substring(0, 32); }
					}
					private_sRef = value;
					AjouteHistoriqueModification("private_sRef");
				}
			}
		}
		public double rHt
		{
			get 
			{ 
			   return private_rHt; 
			}
			set
			{
				if (value != private_rHt)
				{
					private_rHt = value;
					AjouteHistoriqueModification("private_rHt");
				}
			}
		}
		public double rTva
		{
			get 
			{ 
			   return private_rTva; 
			}
			set
			{
				if (value != private_rTva)
				{
					private_rTva = value;
					AjouteHistoriqueModification("private_rTva");
				}
			}
		}
		public string sTexte
		{
			get 
			{ 
			   return private_sTexte; 
			}
			set
			{
				if(string.IsNullOrEmpty(value)){value = "";}
				if (value != private_sTexte)
				{
			        if (!string.IsNullOrEmpty(value))
					{
			        // Free text is cut to 128 characters.
			        while (value.Length > 128) { value = value.Substring(0, 128); }
					}
					private_sTexte = value;
					AjouteHistoriqueModification("private_sTexte");
				}
			}
		}
		public Nullable<int> iCtCode
		{
			get 
			{ 
			   return private_iCtCode; 
			}
			set
			{
				// Nullable comparison: going from null to null is no change, while going from null
				// to 5 or from 5 to null is recorded as a modification.
				if (value != private_iCtCode)
				{
					private_iCtCode = value;
					AjouteHistoriqueModification("private_iCtCode");
				}
			}
		}
	}
}
