/*
 * Declares the MOTIF_ES table class and its record class, which name each other through
 * getTypeEnregistrement and getTypeBRIDATOTable. Properties store a new value only when it differs
 * from the current one, then call AjouteHistoriqueModification with the private field name. String
 * setters turn null into "", and sLibelle keeps at most 100 characters.
 */
using System;
using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant la table MOTIF_ES
	/// </summary>
	internal class BRIDATOTableMotif_es : BRIDATOTable<BRIDATOEnrMotif_es>
	{
		/// <summary>
		/// new BRIDATOTableMotif_es(cnx) binds to this public constructor rather than the internal
		/// one, because C# prefers the overload that needs no default argument. Either way,
		/// barchive is false in that call.
		/// </summary>
		public BRIDATOTableMotif_es(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		internal BRIDATOTableMotif_es(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrMotif_es);}	}

	[BRIDATOAttributTableBdd("MOTIF_ES", false, false)]
	public class BRIDATOEnrMotif_es : BRIDATOEnr
	{
		#region Attributs Privés de bdd Obligatoires

		[BRIDATOAttributRubriqueBdd("MOTIFES_CODE", true, default(ACDSQLConst))]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("MOTIFES_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd Obligatoires

		#region Attributs Privés de bdd facultatifs

		/// <summary>
		/// Unlike the other fields, its attribute passes "1" as the third argument instead of
		/// default(ACDSQLConst), while the field itself starts at 0.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MOTIFES_I_TYPE", false, "1")]
		private int private_iType = 0;

		#endregion Attributs Privés de bdd facultatifs

		#region Constructeurs

		public BRIDATOEnrMotif_es() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTableMotif_es);}

		public override string ToString()
		{return private_sCode.ToString();}

		#endregion Surcharges

		#region Accesseurs

		public string sCode
		{
			get{return private_sCode;}
			set
			{
				if (value == null || value=="")
				{value = "";}				if (value != private_sCode)
				{
					private_sCode = value;
					AjouteHistoriqueModification("private_sCode");
				}

				return;
			}
		}

		public string sLibelle
		{
			get{return private_sLibelle;}
			set
			{
				if (value == null || value=="")
				{value = "";}				if (value != private_sLibelle)
				{
					if (value != null && value.Length > 100)
					{value = value.Substring(0,100);}					private_sLibelle = value;
					AjouteHistoriqueModification("private_sLibelle");
				}
				return;
			}
		}

		public int iType
		{
			get{return private_iType;}
			set
			{
				if (value != private_iType)
				{
					private_iType  = value;
					AjouteHistoriqueModification("private_iType");
				}
				return;
			}
		}
		#endregion Accesseurs
	}
}
