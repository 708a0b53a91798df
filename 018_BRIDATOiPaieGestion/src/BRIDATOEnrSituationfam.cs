/*
 * Maps SITUATIONFAM rows to a code-and-label record and its table class, linked both ways through
 * getTypeEnregistrement and getTypeBRIDATOTable. Setters turn null into "", ignore assignments
 * equal to the stored value, and otherwise store the value and call AjouteHistoriqueModification.
 */
using System;

using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant une situation de famille
	/// </summary>
	internal class BRIDATOTableSituationfam : BRIDATOTable<BRIDATOEnrSituationfam>
	{
		public BRIDATOTableSituationfam(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		/// <summary>
		/// Internal overload that takes barchive; callers giving only a connection get the public
		/// constructor, which forwards false.
		/// </summary>
		internal BRIDATOTableSituationfam(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Maps rows of SITUATIONFAM to BRIDATOEnrSituationfam.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrSituationfam);}
	}

	[BRIDATOAttributTableBdd("SITUATIONFAM", false, false)]
	public class BRIDATOEnrSituationfam : BRIDATOEnr
	{
		#region Attributs Privés de bdd Obligatoires

		/// <summary>
		/// Unlike the label, this attribute passes only the column name, the true flag and
		/// default(ACDSQLConst). The setter puts no length cap on the code.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SITFAM_CODE", true, default(ACDSQLConst))]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("SITFAM_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd Obligatoires

		#region Constructeurs

		public BRIDATOEnrSituationfam() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTableSituationfam);}

		public override string ToString()
		{return private_sCode.ToString();}

		#endregion Surcharges

		#region Accesseurs

		public string sCode
		{
			get
			{return private_sCode;}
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
			get
			{return private_sLibelle;}
			set
			{
				if (value == null || value=="")
				{value = "";}				if (value != private_sLibelle)
				{
					// The label cap here is 50 characters: a 60-character text keeps its first 50,
					// and the cut happens only after the text is found to differ from the stored
					// label.
					if (value != null && value.Length > 50)
					{value = value.Substring(0,50);}					private_sLibelle = value;
					AjouteHistoriqueModification("private_sLibelle");
				}
				return;
			}
		}
		#endregion Accesseurs
	}
}
