/*
 * Holds one LIGNE_REPARTITION row as a record object. Each private field is tagged with its
 * column, and each property setter stores a new value only when it differs from the stored one. In
 * that case it also passes the field's name, written as a literal string, to
 * AjouteHistoriqueModification. String setters turn null into "" and cut text to the length named
 * in the field's attribute: 10 for sN1, sN2 and sN3, and 32 for sCrCode.
 * BRIDATOTableLigne_repartition copies these properties to and from LigneRepartition.
 */
using BRIDATO.ICompte.Gestion.Dossier;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region LIGNE_REPARTITION

	[BRIDATOAttributTableBdd(DefinitionTable.LIGNE_REPARTITION, false)]
	public class BRIDATOEnrLigne_repartition : BRIDATOEnr
	{

		#region Champs privés

		/// <summary>
		/// This is the only field here whose second attribute argument is true. The table class
		/// loads records through SelectUnEnregistrement with this value and builds delete
		/// conditions on it.
		/// </summary>
		[BRIDATOAttributRubriqueBdd(ChampsLigne_repartition.LR_CODE_NomTable, true, null, true, false, 1, ConstSQL.SQL_TAILLE_PK, false)]
		private int _iId;

		[BRIDATOAttributRubriqueBdd(ChampsLigne_repartition.N1_NomTable, false, null, true, true, 1, 10, false)]
		private string _sN1 = "";

		[BRIDATOAttributRubriqueBdd(ChampsLigne_repartition.N2_NomTable, false, null, true, true, 1, 10, false)]
		private string _sN2 = "";

		[BRIDATOAttributRubriqueBdd(ChampsLigne_repartition.N3_NomTable, false, null, true, true, 1, 10, false)]
		private string _sN3 = "";

		[BRIDATOAttributRubriqueBdd(ChampsLigne_repartition.REPARTITION_NomTable, false, "0", true, false, 1, ConstSQL.SQL_TAILLE_REEL, true)]
		private double _rRepartition;

		[BRIDATOAttributRubriqueBdd(ChampsLigne_repartition.RO_ORDRE_NomTable, false, "0", true, false, 1, ConstSQL.SQL_TAILLE_ENTIER_COURT, false)]
		private Int16 _iOrdre;
		[BRIDATOAttributRubriqueBdd(ChampsLigne_repartition.CR_CODE_NomTable, false, null, true, false, 1, 32, false)]
		private string _sCrCode = "";

		#endregion
        #region Méthodes publiques

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableLigne_repartition); }

        #endregion
        #region Propriétés

        public int iId
		{
			get { return this._iId; ;}
			set
			{
				if (!value.Equals(this._iId))
				{
					this._iId = value;
					// History names here are literal strings rather than nameof, so renaming a
					// field also requires updating the matching string passed to
					// AjouteHistoriqueModification.
					this.AjouteHistoriqueModification("_iId");
				}
			}
		}

		public string sN1
		{
			get { return this._sN1;}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (!value.Equals(this._sN1))
				{
					// An 11-character value such as "ABCDEFGHIJK" is stored as "ABCDEFGHIJ". It
					// still counts as a change even if the stored text was already "ABCDEFGHIJ",
					// because the comparison above used the uncut value.
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this._sN1 = value;
					this.AjouteHistoriqueModification("_sN1");
				}
			}
		}

		public string sN2
		{
			get { return this._sN2;}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (!value.Equals(this._sN2))
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this._sN2 = value;
					this.AjouteHistoriqueModification("_sN2");
				}
			}
		}

		public string sN3
		{
			get { return this._sN3;}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (!value.Equals(this._sN3))
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0, 10);
					}
					this._sN3 = value;
					this.AjouteHistoriqueModification("_sN3");
				}
			}
		}

		public double rRepartition
		{
			get { return this._rRepartition; ;}
			set
			{
				// double.Equals treats NaN as equal to NaN, so assigning NaN to a field that
				// already holds NaN records nothing.
				if (!value.Equals(this._rRepartition))
				{
					this._rRepartition = value;
					this.AjouteHistoriqueModification("_rRepartition");
				}
			}
		}

		public Int16 iOrdre
		{
			get { return this._iOrdre; ;}
			set
			{
				if (!value.Equals(this._iOrdre))
				{
					this._iOrdre = value;
					this.AjouteHistoriqueModification("_iOrdre");
				}
			}
		}
		public string sCrCode
		{
			get { return this._sCrCode;}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (!value.Equals(this._sCrCode))
				{
					// At most 32 characters are kept, so a 40-character code is stored as its
					// first 32.
					if (!string.IsNullOrEmpty(value) && value.Length > 32)
					{
						value = value.Substring(0, 32);
					}
					this._sCrCode = value;
					this.AjouteHistoriqueModification("_sCrCode");
				}
			}
		}
		#endregion

	}

	#endregion
}
