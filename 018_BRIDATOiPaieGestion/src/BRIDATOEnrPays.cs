/*
 * Maps PAYS to a record of code and label; the table class and record class name each other
 * through getTypeEnregistrement and getTypeBRIDATOTable. Both setters turn null into "" and record
 * a change through AjouteHistoriqueModification only when the value differs.
 */
using System;

using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant un pays
	/// </summary>
	internal class BRIDATOTablePays : BRIDATOTable<BRIDATOEnrPays>
	{
		public BRIDATOTablePays(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		/// <summary>
		/// Passing only a connection picks the public constructor above, since C# prefers the
		/// overload without defaulted parameters.
		/// </summary>
		internal BRIDATOTablePays(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Maps rows of PAYS to BRIDATOEnrPays.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrPays);}
	}

	[BRIDATOAttributTableBdd("PAYS", false, false)]
	public class BRIDATOEnrPays : BRIDATOEnr
	{
		#region Attributs Privés de bdd Obligatoires

		/// <summary>
		/// The code attribute passes true as the second argument. ToString returns this field, and
		/// sCode stores it at whatever length it is given.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PAYS_CODE", true, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha5Maj)]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("PAYS_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd Obligatoires

		#region Constructeurs

		public BRIDATOEnrPays() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTablePays);}

		public override string ToString()
		{return private_sCode.ToString();}

		#endregion Surcharges

		#region Accesseurs

		public string sCode
		{
			get { return private_sCode; }
			set
			{
				if (value == null || value == "")
				{ value = ""; }				if (value != private_sCode)
				{
					private_sCode = value;
					AjouteHistoriqueModification("private_sCode");
				}
				return;
			}
		}

		public string sLibelle
		{
			get { return private_sLibelle; }
			set
			{
				if (value == null || value == "")
				{ value = ""; }				if (value != private_sLibelle)
				{
					// The label is cut to 100 characters after the inequality check. So a
					// 110-character label whose first 100 characters match the stored one still
					// triggers AjouteHistoriqueModification.
					if (value != null && value.Length > 100)
					{ value = value.Substring(0, 100); }					private_sLibelle = value;
					AjouteHistoriqueModification("private_sLibelle");
				}
				return;
			}
		}

		#endregion Accesseurs
	}
}
