/*
 * Holds one row of data tagged with the name RECO_TIERS: an integer code, a type string of at most
 * 10 characters, a rate, four position values and a tier code, each tagged with a column name.
 * Each public setter writes its backing field only when the new value differs, then passes that
 * field's name to AjouteHistoriqueModification, so an unchanged assignment leaves no trace.
 * getTypeBRIDATOTable links the record to BRIDATOTableReco_tiers, which converts it to and from
 * RecoTiers entities.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	[BRIDATOAttributTableBdd("RECO_TIERS")]



	public class BRIDATOEnrReco_tiers : BRIDATOEnr
	{




		[BRIDATOAttributRubriqueBdd("RECO_CODE", true)]
		private int private_iId;
		[BRIDATOAttributRubriqueBdd("RECO_TYPE", false)]
		private string private_sType = "";
		[BRIDATOAttributRubriqueBdd("RECO_TAUX", false, "0")]
		private double private_rTaux;
		[BRIDATOAttributRubriqueBdd("RECO_LEFT", false, "0")]
		private double private_rLeft;
		[BRIDATOAttributRubriqueBdd("RECO_RIGHT", false, "0")]
		private double private_rRight;
		[BRIDATOAttributRubriqueBdd("RECO_TOP", false, "0")]
		private double private_rTop;
		[BRIDATOAttributRubriqueBdd("RECO_BOTTOM", false, "0")]
		private double private_rBottom;
		[BRIDATOAttributRubriqueBdd("TIER_CODE", false, "0")]
		private int private_iTierCode;

		
		
		public BRIDATOEnrReco_tiers()
		{
		}
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableReco_tiers);
		}
		public override string ToString()
		{
			// Only the code is shown, so a record with iId 42 prints as "42".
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
		public String sType
		{
			get
			{
				return private_sType;
			}
			set
			{
				// Null and empty input both become "", so after any set the getter returns a
				// string, never null.
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				// The equality check runs before truncation. With "ABCDEFGHIJ" stored, assigning
				// "ABCDEFGHIJK" passes this check, is cut back to "ABCDEFGHIJ" and is still
				// recorded as a modification.
				if (value == private_sType)
				{
					return;
				}
				if (value.Length > 10)
				{
					value = value.Substring(0, 10);
				}
				private_sType = value;
				AjouteHistoriqueModification("private_sType");
			}
		}
		public double rTaux
		{
			get
			{
				return private_rTaux;
			}
			set
			{
				// Double comparison treats NaN as unequal to itself, so assigning NaN records a
				// modification on every set, even when the field already holds NaN.
				if (value != private_rTaux)
				{
					private_rTaux = value;
					AjouteHistoriqueModification("private_rTaux");
				}
			}
		}
		public double rLeft
		{
			get
			{
				return private_rLeft;
			}
			set
			{
				if (value != private_rLeft)
				{
					private_rLeft = value;
					AjouteHistoriqueModification("private_rLeft");
				}
			}
		}
		public double rRight
		{
			get
			{
				return private_rRight;
			}
			set
			{
				if (value != private_rRight)
				{
					private_rRight = value;
					AjouteHistoriqueModification("private_rRight");
				}
			}
		}
		public double rTop
		{
			get
			{
				return private_rTop;
			}
			set
			{
				if (value != private_rTop)
				{
					private_rTop = value;
					AjouteHistoriqueModification("private_rTop");
				}
			}
		}
		public double rBottom
		{
			get
			{
				return private_rBottom;
			}
			set
			{
				if (value != private_rBottom)
				{
					private_rBottom = value;
					AjouteHistoriqueModification("private_rBottom");
				}
			}
		}
		public int iTierCode
		{
			get
			{
				return private_iTierCode;
			}
			set
			{
				if (value != private_iTierCode)
				{
					private_iTierCode = value;
					AjouteHistoriqueModification("private_iTierCode");
				}
			}
		}
		

	}
}
