/*
 * Maps NATURE_EMPLOI to a record holding a code and a label, paired with its table class through
 * getTypeEnregistrement and getTypeBRIDATOTable. Setters turn null into "", store only changed
 * values and call AjouteHistoriqueModification with the private field name.
 */
using System;

using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant une nature d'emploi
	/// </summary>
	internal class BRIDATOTableNature_emploi : BRIDATOTable<BRIDATOEnrNature_emploi>
	{
		public BRIDATOTableNature_emploi(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		/// <summary>
		/// This internal overload lets callers in the assembly choose barchive. Passing only the
		/// connection still resolves to the public constructor above, which forwards false.
		/// </summary>
		internal BRIDATOTableNature_emploi(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Maps rows of NATURE_EMPLOI to BRIDATOEnrNature_emploi.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrNature_emploi);}
	}

	[BRIDATOAttributTableBdd("NATURE_EMPLOI", false, false)]
	public class BRIDATOEnrNature_emploi : BRIDATOEnr
	{
		#region Attributs Privés de bdd Obligatoires

		[BRIDATOAttributRubriqueBdd("NATUREEMPLOI_CODE", true, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha9Maj)]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("NATUREEMPLOI_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd Obligatoires

		#region Constructeurs

		public BRIDATOEnrNature_emploi() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTableNature_emploi);}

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
					// The code is capped at 30 characters, e.g. a 35-character input keeps its
					// first 30. The cap applies only after the value is found to differ from the
					// stored code.
					if (value != null && value.Length > 30)
					{value = value.Substring(0,30);}					private_sCode = value;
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
					// The label is capped at 100 characters, with the same check-then-truncate
					// order as sCode.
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
