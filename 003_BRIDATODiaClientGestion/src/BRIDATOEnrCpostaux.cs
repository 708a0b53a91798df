/*
 * Maps CPOSTAUX rows to postal-code entries holding a code, a town name, a region code and a
 * commune code, all strings. Each setter turns null into "" and leaves the record untouched when
 * the value is unchanged. Otherwise it cuts the text to its limit (20, 50, 10 and 10 characters),
 * stores it and records the backing field's name through AjouteHistoriqueModification. ToString is
 * not overridden.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
	[BRIDATOAttributTableBdd("CPOSTAUX")]
	public class BRIDATOEnrCpostaux : BRIDATOEnr
	{
		static BRIDATOEnrCpostaux()
		{
		}
		[BRIDATOAttributRubriqueBdd("POSTAL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 20)]
		private string private_sCode = "";
		[BRIDATOAttributRubriqueBdd("POSTAL_VILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 1, 50)]
		private string private_sVille = "";
		[BRIDATOAttributRubriqueBdd("REG_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 150, 10)]
		private string private_sRegCode = "";
		[BRIDATOAttributRubriqueBdd("INSEE_COMMUNE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CS_NULL, true, false, 180, 10)]
		private string private_sInseeCommune = "";
		public BRIDATOEnrCpostaux()
		{
		}
		/// <summary>
		/// Returns BRIDATOTableCpostaux, whose getTypeEnregistrement names this class in return,
		/// pairing the two.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableCpostaux);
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
					// The length check comes after the change test. A value longer than 20
					// characters whose first 20 match the stored code is therefore still written
					// back and logged as a modification.
					if (value != null && value.Length > 20)
					{
						value = value.Substring(0, 20);
					}
					this.private_sCode = value;
					// The name logged is the private field's name, not the column name
					// POSTAL_CODE.
					base.AjouteHistoriqueModification("private_sCode");
				}
			}
		}
		public string sVille
		{
			get
			{
				return this.private_sVille;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sVille)
				{
					if (value != null && value.Length > 50)
					{
						value = value.Substring(0, 50);
					}
					this.private_sVille = value;
					base.AjouteHistoriqueModification("private_sVille");
				}
			}
		}
		public string sRegCode
		{
			get
			{
				return this.private_sRegCode;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sRegCode)
				{
					if (value != null && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this.private_sRegCode = value;
					base.AjouteHistoriqueModification("private_sRegCode");
				}
			}
		}
		public string sInseeCommune
		{
			get
			{
				return this.private_sInseeCommune;
			}
			set
			{
				if (value == null || value.Length == 0)
				{
					value = "";
				}
				if (value != this.private_sInseeCommune)
				{
					if (value != null && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this.private_sInseeCommune = value;
					base.AjouteHistoriqueModification("private_sInseeCommune");
				}
			}
		}
	}
}
