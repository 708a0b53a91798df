/*
 * Maps one row of the WUSER_DROIT table onto four fields, each tied to its column by an attribute.
 * Each property setter writes its field and calls AjouteHistoriqueModification with the field's
 * name only when the new value differs from the stored one, so assigning an unchanged value leaves
 * no modification entry. getTypeBRIDATOTable links this record type to BRIDATOTableWuser_droit,
 * whose getTypeEnregistrement returns this type in turn.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	///-------------------------------------------------------------------
	/// <summary>
	///     Cette classe gère un enregistrement de la table des wuserdroits
	/// </summary>
	///-------------------------------------------------------------------
	[BRIDATO.SQL.BRIDATOAttributTableBdd("WUSER_DROIT", false, false)]
	public class BRIDATOEnrWuser_droit : BRIDATO.SQL.BRIDATOEnr
	{
		///-------------------------
		/// <summary>
		///     Id
		/// </summary>
		///-------------------------
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WUSERDRT_ID", true, (object)BRIDATOAttributRubriqueBdd.ACDSQLConst.Blanc, true, false, 1, 0)]
		private int private_iId = 0;

		///-------------------------
		/// <summary>
		///     Id dans wuser
		/// </summary>
		///-------------------------
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WUSER_ID", false, (object)"0", true, false, 1, 0)]
		private long private_iWuserId = 0;

		///-------------------------
		/// <summary>
		///     Code fonction
		/// </summary>
		///-------------------------
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WUSERDRT_CODE", false, (object)BRIDATOAttributRubriqueBdd.ACDSQLConst.Blanc, true, false, 1, 20)]
		private string private_sCode = "";

		///-------------------------
		/// <summary>
		///     Type Fonction
		/// </summary>
		///-------------------------
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WUSERDRT_I_TYPE", false, (object)"1", true, false, 1, 0)]
		private int private_iIType = 0;

		///-------------------------------------------------------------------
		/// <summary>
		///     Le constructeur de la classe qui initialise tous les attributs.
		/// </summary>
		///-------------------------------------------------------------------
		public BRIDATOEnrWuser_droit()
		{
		}

		/// <summary>
		/// Pairs the record with its table class. BRIDATOTableWuser_droit.getTypeEnregistrement
		/// points back to this type, so the two must be changed together.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableWuser_droit);
		}

		/// <summary>
		/// Shows only the id, so a record with id 42 prints as "42" whatever its code or type.
		/// </summary>
		public override string ToString()
		{
			return this.private_iId.ToString();
		}

		public int iId
		{
			get
			{
				return this.private_iId;
			}

			set
			{
				// Equal values are ignored, so setting the current id again adds no modification
				// entry.
				if (value != this.private_iId)
				{
					this.private_iId = value;
					// The name passed is the private field's name, which carries the column
					// attribute, not the property's name.
					this.AjouteHistoriqueModification("private_iId");
				}
			}
		}

		public long iWuserId
		{
			get
			{
				return this.private_iWuserId;
			}

			set
			{
				if (value != this.private_iWuserId)
				{
					this.private_iWuserId = value;
					this.AjouteHistoriqueModification("private_iWuserId");
				}
			}
		}


		public string sCode
		{
			get
			{
				return this.private_sCode;
			}

			set
			{
				// Null and empty both become "", so the field never holds null, and setting null
				// over "" counts as no change.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != this.private_sCode)
				{
					// Trims to 20 characters, the same length given in the column attribute, so a
					// 25-character code keeps its first 20. The comparison above runs before this
					// trim, so a longer value whose first 20 characters equal the stored code is
					// still recorded as a change.
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
					{
						value = value.Substring(0, 20);
					}
					this.private_sCode = value;
					this.AjouteHistoriqueModification("private_sCode");
				}
			}
		}

		public int iIType
		{
			get
			{
				return this.private_iIType;
			}

			set
			{
				if (value != this.private_iIType)
				{
					this.private_iIType = value;
					this.AjouteHistoriqueModification("private_iIType");
				}
			}
		}

	}
}
