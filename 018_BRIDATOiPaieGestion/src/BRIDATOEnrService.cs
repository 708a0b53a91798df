/*
 * Declares the SERVICE table class and the record it produces, each naming the other through
 * getTypeEnregistrement and getTypeBRIDATOTable. The record holds a code and a label. Their
 * setters turn null into "", skip unchanged values, and otherwise store the value and call
 * AjouteHistoriqueModification with the private field's name.
 */
using System;

using BRIDATO.SQL;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// Classe représentant un service
	/// </summary>
	internal class BRIDATOTableService : BRIDATOTable<BRIDATOEnrService>
	{
		/// <summary>
		/// A call such as new BRIDATOTableService(cnx) lands here, not on the internal overload,
		/// because C# prefers the constructor that needs no default argument.
		/// </summary>
		public BRIDATOTableService(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		internal BRIDATOTableService(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Maps rows of SERVICE to BRIDATOEnrService.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrService);}
	}

	[BRIDATOAttributTableBdd("SERVICE", false, false)]
	public class BRIDATOEnrService : BRIDATOEnr
	{
		#region Attributs Privés de bdd Obligatoires

		[BRIDATOAttributRubriqueBdd("SERVICE_CODE", true, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha9Maj)]
		private string private_sCode = "";

		[BRIDATOAttributRubriqueBdd("SERVICE_LIBELLE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha)]
		private string private_sLibelle = "";

		#endregion Attributs Privés de bdd Obligatoires

		#region Constructeurs

		public BRIDATOEnrService() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTableService);}

		public override string ToString()
		{return private_sCode.ToString();}

		#endregion Surcharges

		#region Accesseurs

		public string sCode
		{
			get
			{return private_sCode;}
			// Null and empty inputs count as the same value here, so clearing an already empty
			// code records nothing.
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
					// Labels over 100 characters keep their first 100.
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
