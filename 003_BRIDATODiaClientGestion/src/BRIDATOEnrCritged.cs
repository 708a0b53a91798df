/*
 * Maps CRITGED rows to criterion entries with a code, a label, a genre code, an order, a mode and
 * two hide flags. String setters turn null into "", skip a value equal to the stored one, truncate
 * to 10, 100 and 100 characters, then log the backing field's name through
 * AjouteHistoriqueModification. The int and bool setters only compare and log. ToString returns
 * the code, and getTypeBRIDATOTable links the entity to BRIDATOTableCritged.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("CRITGED")]
	public class BRIDATOEnrCritged : BRIDATOEnr
	{
		static BRIDATOEnrCritged()
		{
		}
		[BRIDATOAttributRubriqueBdd("CRITGED_I_ORDRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 0)]
		private int private_iOrdre;
		/// <summary>
		/// Unlike the other columns of this record, the mode column's attribute passes "1" where
		/// the others pass CS_NULL. The field itself still starts at the int default of 0.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CRITGED_I_MODE", false, "1", true, false, 9, 0)]
		private int private_iMode;
		[BRIDATOAttributRubriqueBdd("CRITGED_B_CACHEVUECRITERE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 350, 0)]
		private bool private_bCachevuecritere;
		[BRIDATOAttributRubriqueBdd("CRITGED_B_CACHELISTEDOC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 521, 0)]
		private bool private_bCachelistedoc;
		[BRIDATOAttributRubriqueBdd("CRITGED_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 10)]
		private string private_sCode = "";
		[BRIDATOAttributRubriqueBdd("CRITGED_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 100)]
		private string private_sLibelle = "";
		[BRIDATOAttributRubriqueBdd("GENRE_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 100)]
		private string private_sGenreCode = "";
		public BRIDATOEnrCritged()
		{
		}
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCritged);
		}
		public override string ToString()
		{
			return this.private_sCode.ToString();
		}
		public string sCode
		{
			get
			{
				return this.private_sCode;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sCode)
				{
					// The cut happens after the change test, so an over-long code is stored as its
					// first 10 characters and logged even when those match the current code.
					if (value != null && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this.private_sCode = value;
					base.AjouteHistoriqueModification("private_sCode");
				}
			}
		}
		public string sLibelle
		{
			get
			{
				return this.private_sLibelle;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sLibelle)
				{
					if (value != null && value.Length > 100)
					{
						value = value.Substring(0, 100);
					}
					this.private_sLibelle = value;
					base.AjouteHistoriqueModification("private_sLibelle");
				}
			}
		}
		public string sGenreCode
		{
			get
			{
				return this.private_sGenreCode;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sGenreCode)
				{
					// The genre code is allowed 100 characters, the same as the label, against 10
					// for the criterion code.
					if (value != null && value.Length > 100)
					{
						value = value.Substring(0, 100);
					}
					this.private_sGenreCode = value;
					base.AjouteHistoriqueModification("private_sGenreCode");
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
				// Assigning the current order again records nothing, so only real changes reach
				// the modification history.
				if (value != this.private_iOrdre)
				{
					this.private_iOrdre = value;
					base.AjouteHistoriqueModification("private_iOrdre");
				}
			}
		}
		public int iMode
		{
			get
			{
				return this.private_iMode;
			}
			set
			{
				if (value != this.private_iMode)
				{
					this.private_iMode = value;
					base.AjouteHistoriqueModification("private_iMode");
				}
			}
		}
		public bool bCachevuecritere
		{
			get
			{
				return this.private_bCachevuecritere;
			}
			set
			{
				// The flag is logged under private_bCachevuecritere only when it actually flips.
				if (value != this.private_bCachevuecritere)
				{
					this.private_bCachevuecritere = value;
					base.AjouteHistoriqueModification("private_bCachevuecritere");
				}
			}
		}
		public bool bCachelistedoc
		{
			get
			{
				return this.private_bCachelistedoc;
			}
			set
			{
				if (value != this.private_bCachelistedoc)
				{
					this.private_bCachelistedoc = value;
					base.AjouteHistoriqueModification("private_bCachelistedoc");
				}
			}
		}
	}
}
