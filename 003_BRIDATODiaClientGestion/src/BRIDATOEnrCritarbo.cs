/*
 * Maps CRITARBO rows to code and label entries, and ToString returns the code. Setters normalise
 * null to "", skip unchanged values, truncate to 10 and 50 characters and record each change under
 * the backing field's name.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("CRITARBO")]
	public class BRIDATOEnrCritarbo : BRIDATOEnr
	{
		static BRIDATOEnrCritarbo()
		{
		}
		[BRIDATOAttributRubriqueBdd("CRITARBO_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 10)]
		private string private_sCode = "";
		[BRIDATOAttributRubriqueBdd("CRITARBO_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 50)]
		private string private_sLibelle = "";
		public BRIDATOEnrCritarbo()
		{
		}
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCritarbo);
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
				// Null and empty are treated alike, so assigning null over "" leaves the
				// modification history untouched.
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sCode)
				{
					if (value != null && value.Length > 10)
					{
						// Example: a 12-character code keeps only its first 10 characters before
						// it is stored and logged.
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
					if (value != null && value.Length > 50)
					{
						value = value.Substring(0, 50);
					}
					this.private_sLibelle = value;
					base.AjouteHistoriqueModification("private_sLibelle");
				}
			}
		}
	}
}
