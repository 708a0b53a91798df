/*
 * Backs the IACDTableParametres and IACDEnrParametre interfaces with the PARAMETRE table.
 * BRIDATOTableParametre reads rows through the inherited SQLSelectEnregistrements and writes a
 * record through SauvegardeEnregistrement. BRIDATOEnrParametre holds one row: an Int64 idId, which
 * ToString returns, plus section, entry, value and the SOC_CODE and COL_CODE columns. The
 * interface members sit on top of the mapped fields: sValeur forwards to sVal, while sMemo is a
 * plain auto-property. Each string setter of a mapped field turns null into "", caps at 100
 * characters and calls AjouteHistoriqueModification only when the value changes.
 */
using System;
using BRIDATO.SQL;

using BRIDATO.Util.Parametres;
using BRIDATO.Util;
using ACDSQLConst = BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst;

namespace BRIDATO.iPaie.Gestion
{
	/// <summary>
	/// classe qui gère les operations specifiques à la classe Parametres
	/// </summary>
	internal class BRIDATOTableParametre : BRIDATOTable<BRIDATOEnrParametre>, IACDTableParametres
	{
		public BRIDATOTableParametre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		internal BRIDATOTableParametre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		protected override Type getTypeEnregistrement()
		{return typeof(BRIDATOEnrParametre);}


		#region IACDTableParameters


		public IACDEnrParametre RecupererParametre(string section, string cle, string codeCollab = null, string codeSociete = null)
		{
			throw new NotImplementedException();
		}

		public IACDEnrParametre[] RecupererParametres(string section, string cle, string codeCollab = null, string codeSociete = null)
		{
			throw new NotImplementedException();
		}

		public IACDEnrParametre[] RecupererParametresSysteme()
		{
			// Filters on COL_CODE and SOC_CODE both being empty strings. The sColCode and sSocCode
			// setters store "" for null or empty input, so rows saved through them without codes
			// match this filter. The order and extra arguments are passed as empty strings.
			SQLSelectEnregistrements("COL_CODE='' AND SOC_CODE=''", "", "");
			return enregistrements;
		}

		public IACDEnrParametre[] RecupererParametresCollaborateur(string codeCollaborateur)
		{
			throw new NotImplementedException();
		}

		public IACDEnrParametre[] RecupererParametresSociete(string codeSociete)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Accepts only BRIDATOEnrParametre. Null, or any other implementation of
		/// IACDEnrParametre, raises BRIDATOException before anything is saved.
		/// </summary>
		public IACDEnrParametre SauvegarderParametre(IACDEnrParametre enrParametre)
		{
			// as yields null both for a null argument and for any other IACDEnrParametre
			// implementation, so one null check covers both cases.
			BRIDATOEnrParametre enr = enrParametre as BRIDATOEnrParametre;
			if (enr == null) throw new BRIDATOException("Le paramètre enrParametre est null ou n'est pas de type " + typeof(BRIDATOEnrParametre).FullName + ".");

			// Returns the inherited SauvegardeEnregistrement result for the downcast record, typed
			// as the interface.
			return SauvegardeEnregistrement(enr);
		}


		public string RecupererParametreMemo(string section, string cle, string codeCollab, string codeSociete)
		{
			throw new NotImplementedException();
		}

		public IACDEnrParametre SauvegarderParametreMemo(string section, string cle, string memo, string codeCollab, string codeSociete)
		{
			throw new NotImplementedException();
		}

		public void SupprimerParametres(string section, string cle, string codeCollab = null, string codeSociete = null)
		{
			throw new NotImplementedException();
		}

		public void SupprimerParametreSysteme(string section, string cle)
		{
			throw new NotImplementedException();
		}

		public void SupprimerParametreCollab(string section, string cle, string codeCollaborateur)
		{
			throw new NotImplementedException();
		}

		public void SupprimerParametreSociete(string section, string cle, string codeSociete)
		{
			throw new NotImplementedException();
		}

		#endregion IACDTableParameters
	}

	[BRIDATOAttributTableBdd("PARAMETRE", false, false)]
	public class BRIDATOEnrParametre : BRIDATOEnr, IACDEnrParametre
	{
		#region Attributs Privés de base de données

		/// <summary>
		/// This Int64 field is the only one here whose attribute passes true as the second
		/// argument. ToString returns its number, so a freshly constructed record prints "0".
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PAR_ID", true, default(ACDSQLConst))]
		private Int64 private_idId = 0;

		[BRIDATOAttributRubriqueBdd("PAR_SECTION", false, default(ACDSQLConst))]
		private string private_sSection = "";

		[BRIDATOAttributRubriqueBdd("PAR_ENTREE", false, default(ACDSQLConst))]
		private string private_sEntree = "";

		[BRIDATOAttributRubriqueBdd("PAR_VAL", false, default(ACDSQLConst))]
		private string private_sVal = "";

		/// <summary>
		/// SOC_CODE and COL_CODE are the columns RecupererParametresSysteme compares with empty
		/// strings.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_CODE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha4Maj)]
		private string private_sSoccode = "";

		[BRIDATOAttributRubriqueBdd("COL_CODE", false, default(ACDSQLConst), true, false, BRIDATOAttributRubriqueBdd.BRIDATORubriqueBddType.alpha4Maj)]
		private string private_sColcode = "";

		#endregion Attributs Privés de base de données

		#region Constructeurs

		public BRIDATOEnrParametre() { }

		#endregion Constructeurs

		#region Surcharges

		public override Type getTypeBRIDATOTable()
		{return typeof(BRIDATOTableParametre);}

		public override string ToString()
		{return private_idId.ToString();}

		#endregion Surcharges

		#region Accesseurs

		public Int64 idId
		{
			get {return private_idId;}
			set
			{
				// idId gets no normalization or range check; any Int64 that differs from the
				// current one is stored and recorded.
				if (value != private_idId)
				{
					private_idId = value;
					AjouteHistoriqueModification("private_idId");
				}
				return;
			}
		}

		public string sSection
		{
			get
			{return private_sSection;}
			set
			{
				if (value == null || value == "")
				{value = "";}				if (value != private_sSection)
				{
					if (value != null && value.Length > 100)
					{value = value.Substring(0, 100);}					private_sSection = value;
					AjouteHistoriqueModification("private_sSection");
				}
				return;
			}
		}

		public string sEntree
		{
			get
			{return private_sEntree;}
			set
			{
				if (value == null || value == "")
				{value = "";}				if (value != private_sEntree)
				{
					if (value != null && value.Length > 100)
					{value = value.Substring(0, 100);}					private_sEntree = value;
					AjouteHistoriqueModification("private_sEntree");
				}
				return;
			}
		}

		public string sVal
		{
			get
			{return private_sVal;}
			set
			{
				if (value == null || value == "")
				{value = "";}				if (value != private_sVal)
				{
					if (value != null && value.Length > 100)
					{value = value.Substring(0, 100);}					private_sVal = value;
					AjouteHistoriqueModification("private_sVal");
				}
				return;
			}
		}

		public string sSocCode
		{
			get
			{return private_sSoccode;}
			set
			{
				if (value == null || value =="")
				{value = "";}				if (value != private_sSoccode)
				{
					// Same 100-character cap as the other string setters of this record.
					if (value != null && value.Length > 100)
					{value = value.Substring(0, 100);}					private_sSoccode = value;
					AjouteHistoriqueModification("private_sSoccode");
				}
				return;
			}
		}

		public string sColCode
		{
			get
			{return private_sColcode;}
			set
			{if (value == null || value == "")
				{value = "";}				if (value != private_sColcode)
				{
					if (value != null && value.Length > 100)
					{value = value.Substring(0, 100);}					private_sColcode = value;
					AjouteHistoriqueModification("private_sColcode");
				}
				return;
			}
		}
		#endregion Accesseurs


		#region IACDEnrParamètre
		public string sValeur
		{
			// sValeur goes through sVal, so interface callers get the same null-to-"" rule,
			// 100-character cap and AjouteHistoriqueModification call.
			get { return sVal; }
			set { sVal = value; }
		}

		/// <summary>
		/// Auto-property with no BRIDATOAttributRubriqueBdd attribute and no
		/// AjouteHistoriqueModification call, unlike the mapped fields. It starts as null, not "",
		/// because nothing initializes it.
		/// </summary>
		public string sMemo
		{
			get;
			set;
		}

		#endregion IACDEnrParamètre

	}
}
