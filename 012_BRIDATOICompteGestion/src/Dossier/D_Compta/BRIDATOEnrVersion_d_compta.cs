using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	///-------------------------------------------------------------------
	/// <summary>
	///     Cette classe gère un enregistrement de la table des versions
	/// </summary>
	///-------------------------------------------------------------------
	[BRIDATO.SQL.BRIDATOAttributTableBdd("VERSION_D_COMPTA", false, false)]
	public class BRIDATOEnrVersion_d_compta : BRIDATO.SQL.BRIDATOEnr
	{
		///-------------------------
		/// <summary>
		///     Id
		/// </summary>
		///-------------------------
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("VER_NUM", false, (object)"0", true, false, 1, 0)]
		private int private_iId = 0;

		///-------------------------------------------------------------------
		/// <summary>
		///     Le constructeur de la classe qui initialise tous les attributs.
		/// </summary>
		///-------------------------------------------------------------------
		public BRIDATOEnrVersion_d_compta()
		{
		}

		/// <summary>
		/// Links the record type back to its table class; it must stay in step with
		/// getTypeEnregistrement in the table.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableVersion_d_compta);
		}

		public int iId
		{
			get
			{
				return this.private_iId;
			}

			set
			{
				// Only a real change is recorded in the modification history, so setting the same
				// value does not mark the record as changed.
				if (value != this.private_iId)
				{
					this.private_iId = value;
					this.AjouteHistoriqueModification("private_iId");
				}
			}
		}

	}
}
