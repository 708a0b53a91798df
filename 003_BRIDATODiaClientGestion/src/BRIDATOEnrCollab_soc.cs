/*
 * Maps COLLAB_SOC rows to entities that link a collaborator code to a company code, keyed by a
 * numeric id. Each setter changes its field only when the value differs, then records the field's
 * name through AjouteHistoriqueModification.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("COLLAB_SOC")]
	public class BRIDATOEnrCollab_soc : BRIDATOEnr
	{
		static BRIDATOEnrCollab_soc()
		{
		}
		[BRIDATOAttributRubriqueBdd("COLSOC_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 11, 0)]
		private long private_idId;
		[BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 11, 10)]
		private string private_sCol = "";
		[BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 11, 10)]
		private string private_sSoc = "";
		public BRIDATOEnrCollab_soc()
		{
		}
		/// <summary>
		/// Lets the base classes find the table class that loads and saves this record type.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCollab_soc);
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
		public string sCol
		{
			get
			{
				return this.private_sCol;
			}
			set
			{
				// Null and empty are both turned into "" before the comparison, so clearing an
				// already empty code records no change.
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sCol)
				{
					// Truncation runs after the inequality test. With "ABCDEFGHIJ" stored, setting
					// "ABCDEFGHIJK" passes the test, is cut back to "ABCDEFGHIJ" and is still
					// logged as a modification.
					if (value != null && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this.private_sCol = value;
					base.AjouteHistoriqueModification("private_sCol");
				}
			}
		}
		public string sSoc
		{
			get
			{
				return this.private_sSoc;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sSoc)
				{
					if (value != null && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this.private_sSoc = value;
					base.AjouteHistoriqueModification("private_sSoc");
				}
			}
		}
	}
}
