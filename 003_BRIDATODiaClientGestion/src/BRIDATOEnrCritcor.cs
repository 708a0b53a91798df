/*
 * Maps CRITCOR rows to entries made of a code and a label of up to 100 characters, with ToString
 * giving the code. Each setter normalises null to "", ignores a value equal to the stored one,
 * truncates, then records the backing field's name as modified.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("CRITCOR")]
	public class BRIDATOEnrCritcor : BRIDATOEnr
	{
		static BRIDATOEnrCritcor()
		{
		}
		[BRIDATOAttributRubriqueBdd("CRITCOR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 10)]
		private string private_sCode = "";
		[BRIDATOAttributRubriqueBdd("CRITCOR_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 100)]
		private string private_sLibelle = "";
		public BRIDATOEnrCritcor()
		{
		}
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCritcor);
		}
		/// <summary>
		/// Returns the code, so the record displays by its code.
		/// </summary>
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
					// A 120-character label keeps its first 100. Because the comparison comes
					// before the cut, a long label that matches the stored one in its first 100
					// characters still logs a change.
					if (value != null && value.Length > 100)
					{
						value = value.Substring(0, 100);
					}
					this.private_sLibelle = value;
					base.AjouteHistoriqueModification("private_sLibelle");
				}
			}
		}
	}
}
