/*
 * Maps one row of NOTE_CONTROLE_BAL to a record keyed by a string code, with a free-text note and
 * a boolean visa flag. The string setters turn null into an empty string. Every setter calls
 * AjouteHistoriqueModification with the field name only when the stored value changes.
 * BRIDATOTableNote_controle_bal is the table type returned for this record.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATOAttributTableBdd("NOTE_CONTROLE_BAL")]
	public class BRIDATOEnrNote_controle_bal : BRIDATOEnr
	{
		public BRIDATOEnrNote_controle_bal()
		{
		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableNote_controle_bal);
		}

		/// <summary>
		/// Returns the code string itself, so an empty code gives an empty string.
		/// </summary>
		public override string ToString()
		{
			return this.private_sId.ToString();
		}

		#region sId
		[BRIDATOAttributRubriqueBdd("NCB_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 32)]
		private string private_sId = "";
		public string sId
		{
			get 
			{
				return this.private_sId; 
			}
			set
			{
				// Null is mapped to an empty string before the comparison, so the stored code is
				// never null.
				if (String.IsNullOrEmpty(value)) value = "";
				if (value != this.private_sId)
				{
					// A code longer than 32 characters keeps only its first 32, matching the
					// attribute's last argument. A 40-character code loses its last 8 characters.
					if (!String.IsNullOrEmpty(value) && value.Length > 32)
					{
						value = value.Substring(0, 32);
					}

					this.private_sId = value;
					AjouteHistoriqueModification("private_sId");
				}
			}
		}
		#endregion

		#region sNote
		[BRIDATOAttributRubriqueBdd("NCB_NOTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 0)]
		private string private_sNote = "";
		public string sNote
		{
			get 
			{
				return this.private_sNote; 
			}
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if (value != this.private_sNote)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > Int32.MaxValue)
					{
						value = value.Substring(0, Int32.MaxValue - 1);
					}

					this.private_sNote = value;
					AjouteHistoriqueModification("private_sNote");
				}
			}
		}
		#endregion

		#region bVisa
		[BRIDATOAttributRubriqueBdd("NCB_VISA", false, "false", true, false, 1, 0)]
		private bool private_bVisa;
		public bool bVisa
		{
			get 
			{
				return this.private_bVisa; 
			}
			set
			{
				if (value != this.private_bVisa)
				{
					this.private_bVisa = value;
					AjouteHistoriqueModification("private_bVisa");
				}
			}
		}
		#endregion

	}
}
