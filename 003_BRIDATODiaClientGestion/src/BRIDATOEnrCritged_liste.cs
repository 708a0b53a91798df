/*
 * Maps CRITGED_LISTE rows to list entries keyed by a numeric id, each holding a criterion code, a
 * value of up to 50 characters, an order and an address id. String setters normalise null to "",
 * ignore unchanged values, truncate and log the backing field's name. Numeric setters compare,
 * then log. ToString returns the id.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("CRITGED_LISTE")]
	public class BRIDATOEnrCritged_liste : BRIDATOEnr
	{
		static BRIDATOEnrCritged_liste()
		{
		}
		[BRIDATOAttributRubriqueBdd("CRITGEDL_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 0)]
		private long private_idId;
		[BRIDATOAttributRubriqueBdd("CRITGEDL_I_ORDRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 0)]
		private int private_iOrdre;
		[BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 93, 0)]
		private long private_idAdr;
		/// <summary>
		/// This field has the same 10-character limit as the code of a CRITGED record, and its
		/// setter truncates to match.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CRITGED_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 10)]
		private string private_sCritgedCode = "";
		[BRIDATOAttributRubriqueBdd("CRITGEDL_VALEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 50)]
		private string private_sValeur = "";
		public BRIDATOEnrCritged_liste()
		{
		}
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCritged_liste);
		}
		public override string ToString()
		{
			return this.private_idId.ToString();
		}
		public long idId
		{
			get
			{
				return this.private_idId;
			}
			set
			{
				if (value != this.private_idId)
				{
					this.private_idId = value;
					base.AjouteHistoriqueModification("private_idId");
				}
			}
		}
		public string sCritgedCode
		{
			get
			{
				return this.private_sCritgedCode;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				// An empty or null assignment over an empty code counts as no change.
				if (value != this.private_sCritgedCode)
				{
					if (value != null && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this.private_sCritgedCode = value;
					base.AjouteHistoriqueModification("private_sCritgedCode");
				}
			}
		}
		public string sValeur
		{
			get
			{
				return this.private_sValeur;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sValeur)
				{
					// Example: a 60-character value is stored as its first 50 characters, and a
					// modification is logged.
					if (value != null && value.Length > 50)
					{
						value = value.Substring(0, 50);
					}
					this.private_sValeur = value;
					base.AjouteHistoriqueModification("private_sValeur");
				}
			}
		}
		public int iOrdre
		{
			get
			{
				return this.private_iOrdre;
			}
			set
			{
				if (value != this.private_iOrdre)
				{
					this.private_iOrdre = value;
					base.AjouteHistoriqueModification("private_iOrdre");
				}
			}
		}
		public long idAdr
		{
			get
			{
				return this.private_idAdr;
			}
			set
			{
				// Assigning the current address id does nothing; any other value, including 0, is
				// stored and logged.
				if (value != this.private_idAdr)
				{
					this.private_idAdr = value;
					base.AjouteHistoriqueModification("private_idAdr");
				}
			}
		}
	}
}
