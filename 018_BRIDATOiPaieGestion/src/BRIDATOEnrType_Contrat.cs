/*
 * Maps TYPE_CONTRAT to a record of code and label and names BRIDATOTableType_contrat as its table
 * class; the table in turn names the record through getTypeEnregistrement. Property setters turn
 * null into "" and keep the stored value when nothing changes. Otherwise they store the value and
 * call AjouteHistoriqueModification with the private field's name.
 */
using System;

using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant un type de contrat
	/// </summary>
	internal class BRIDATOTableType_contrat : BRIDATOTable<BRIDATOEnrType_contrat>
	{
		public BRIDATOTableType_contrat(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		/// <summary>
		/// Callers passing only a connection get the public overload above, with barchive false.
		/// </summary>
		internal BRIDATOTableType_contrat(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Maps rows of TYPE_CONTRAT to BRIDATOEnrType_contrat.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrType_contrat);}
	}

	[BRIDATOAttributTableBdd("TYPE_CONTRAT", false, false)]
	public class BRIDATOEnrType_contrat : BRIDATOEnr
	{
		#region Attributs Privés de bdd Obligatoires

		/// <summary>
		/// Code field whose attribute passes true as the second argument. Its setter imposes no
		/// length limit, while the label is capped.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("TYPECONTRAT_CODE", true, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha5Maj)]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("TYPECONTRAT_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd Obligatoires

		#region Constructeurs

		public BRIDATOEnrType_contrat() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTableType_contrat);}

		public override string ToString()
		{return private_sCode.ToString();}

		#endregion Surcharges

		#region Accesseurs

		public string sCode
		{
			get{return private_sCode;}
			set
			{if (value == null || value=="")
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
					// Labels are capped at 100 characters once they differ from the stored one. A
					// 100-character input is kept whole; a 101-character one loses its last
					// character.
					if (value != null && value.Length > 100)
					{value = value.Substring(0,100);}					private_sLibelle = value;
					AjouteHistoriqueModification("private_sLibelle");
				}
				return;
			}
		}
		#endregion Accesseurs
	}
}
