/*
 * Maps one row of the MODELE table to a record with four properties, each backed by a private
 * field tagged with a BRIDATOAttributRubriqueBdd attribute (MOD_CODE, MOD_LIB, MOD_DER,
 * MOD_DEFAUT). Each setter stores the new value and calls AjouteHistoriqueModification with the
 * field's name, but only when the value differs from the one already held, so assigning the same
 * value again records nothing. getTypeBRIDATOTable names BRIDATOTableModele as this record's
 * table, and that table converts the record to and from the Modele entity.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATOAttributTableBdd("MODELE")]
	public class BRIDATOEnrModele : BRIDATOEnr
	{
		public BRIDATOEnrModele()
		{
		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableModele);
		}

		/// <summary>
		/// The text form is the integer id alone; an id of 7 gives "7".
		/// </summary>
		public override string ToString()
		{
			return this.private_iId.ToString();
		}

		#region iId
		[BRIDATOAttributRubriqueBdd("MOD_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 0)]
		private int private_iId;
		public int iId
		{
			get 
			{
				return this.private_iId; 
			}
			set
			{
				if (value != this.private_iId)
				{
					this.private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
		#endregion

		#region sLib
		[BRIDATOAttributRubriqueBdd("MOD_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 128)]
		private string private_sLib = "";
		public string sLib
		{
			get 
			{
				return this.private_sLib; 
			}
			set
			{
				// Null is turned into an empty string before the comparison, so setting null on an
				// empty label is not a change and logs no history.
				if (String.IsNullOrEmpty(value)) value = "";
				if (value != this.private_sLib)
				{
					// A label longer than 128 characters keeps only its first 128, which is the
					// same number as the attribute's last argument. A 130-character label is
					// stored with its last 2 characters cut.
					if (!String.IsNullOrEmpty(value) && value.Length > 128)
					{
						value = value.Substring(0, 128);
					}

					this.private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}
		#endregion

		#region bDer
		[BRIDATOAttributRubriqueBdd("MOD_DER", false, "false", true, false, 1, 0)]
		private bool private_bDer;
		public bool bDer
		{
			get 
			{
				return this.private_bDer; 
			}
			set
			{
				if (value != this.private_bDer)
				{
					this.private_bDer = value;
					AjouteHistoriqueModification("private_bDer");
				}
			}
		}
		#endregion

		#region bDefaut
		[BRIDATOAttributRubriqueBdd("MOD_DEFAUT", false, "false", true, false, 1, 0)]
		private bool private_bDefaut;
		public bool bDefaut
		{
			get 
			{
				return this.private_bDefaut; 
			}
			set
			{
				if (value != this.private_bDefaut)
				{
					this.private_bDefaut = value;
					AjouteHistoriqueModification("private_bDefaut");
				}
			}
		}
		#endregion

	}
}
