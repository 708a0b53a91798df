/*
 * Declares the TITRE table class and its record of code and label, each pointing to the other
 * through getTypeEnregistrement and getTypeBRIDATOTable. A setter turns null into "", stores the
 * value only if it differs from the stored one, then calls AjouteHistoriqueModification with the
 * private field name.
 */
using System;

using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant un titre (M, Mr...)
	/// </summary>
	internal class BRIDATOTableTitre : BRIDATOTable<BRIDATOEnrTitre>
	{
		/// <summary>
		/// Construction with a single argument resolves to this public constructor, which fixes
		/// barchive to false.
		/// </summary>
		public BRIDATOTableTitre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		internal BRIDATOTableTitre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Maps rows of TITRE to BRIDATOEnrTitre.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrTitre);}
	}

	[BRIDATOAttributTableBdd("TITRE", false, false)]
	public class BRIDATOEnrTitre : BRIDATOEnr
	{
		#region Attributs Privés de bdd Obligatoires

		[BRIDATOAttributRubriqueBdd("TITRE_CODE", true, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha5Maj)]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("TITRE_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd Obligatoires

		#region Constructeurs

		public BRIDATOEnrTitre() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTableTitre);}

		/// <summary>
		/// The text form is the code. It is never null for a record built here, since the field
		/// starts as "" and sCode stores "" for null.
		/// </summary>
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
					// The label is limited to 50 characters, e.g. a 56-character input keeps its
					// first 50.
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
