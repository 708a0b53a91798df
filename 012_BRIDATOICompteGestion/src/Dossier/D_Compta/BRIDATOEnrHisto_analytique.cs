/*
 * Maps one HISTO_ANALYTIQUE row onto a record object. Each private field carries a
 * BRIDATOAttributRubriqueBdd that names its column. Each public property reads its field directly.
 * On write, a property stores the value and passes the backing-field name to
 * AjouteHistoriqueModification, but only when the value differs from the one held.
 * BRIDATOTableHisto_analytique copies these properties to and from HistoAnalytique entities.
 */
using System;
using BRIDATO.SQL;
using BRIDATO;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATOAttributTableBdd("HISTO_ANALYTIQUE", false, false)]
	public class BRIDATOEnrHisto_analytique : BRIDATOEnr
	{
		#region prive

		/// <summary>
		/// Key column of the row. ToString returns this value, so a record with key 42 prints as
		/// "42".
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HANA_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false)]
		private int private_iId = 0;
		/// <summary>
		/// The 20 in this attribute matches the truncation limit in the sN1 setter, and HANA_N2 and
		/// HANA_N3 follow the same pattern.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HANA_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 1, 20)]
		private string private_sN1 = "";
		[BRIDATOAttributRubriqueBdd("HANA_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 1, 20)]
		private string private_sN2 = "";
		[BRIDATOAttributRubriqueBdd("HANA_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 1, 20)]
		private string private_sN3 = "";
		[BRIDATOAttributRubriqueBdd("HANA_DEB_ORG", false, "0", true, false)]
		private double private_rDebOrg = 0;
		[BRIDATOAttributRubriqueBdd("HANA_DEB_PIV", false, "0", true, false)]
		private double private_rDebPiv = 0;
		[BRIDATOAttributRubriqueBdd("HANA_CRE_ORG", false, "0", true, false)]
		private double private_rCreOrg = 0;
		[BRIDATOAttributRubriqueBdd("HANA_CRE_PIV", false, "0", true, false)]
		private double private_rCrePiv = 0;
		/// <summary>
		/// This is the only field that is nullable and starts as null; the other numeric fields of
		/// the record start at 0.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("HLE_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NUL, true, true)]
		private int? private_iHleCode = null;
		[BRIDATOAttributRubriqueBdd("HANA_QTE", false, "0", true, false)]
		private double private_rQte = 0;

		#endregion

		#region public

		public BRIDATOEnrHisto_analytique()
		{

		}

		/// <summary>
		/// Pairs the record with its table class; BRIDATOTableHisto_analytique returns this record
		/// type from getTypeEnregistrement in turn.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableHisto_analytique);
		}

		public override string ToString()
		{
			return private_iId.ToString();
		}

		
		public int iId { get
			{  
				return private_iId;
			} 
			set 
			{
				// Assigning the value already held returns early, so nothing is recorded as
				// modified.
				if (value==private_iId) 
					return;
				private_iId = value;
				AjouteHistoriqueModification("private_iId");
			} 
		}
		public string sN1 { get
			{  
				return private_sN1;
			} 
			set 
			{
				// Null and empty are both stored as "", so the field never holds null.
				if (String.IsNullOrEmpty(value))
					value = "";
				// The comparison runs before truncation, so a 25-character value whose first 20
				// characters equal the stored text passes here, is cut to 20 and still records a
				// modification.
				if (value==private_sN1) 
					return;
				if (!String.IsNullOrEmpty(value) && value.Length>20)
					value = value.Substring(0, 20);
				private_sN1 = value;
				AjouteHistoriqueModification("private_sN1");
			} 
		}
		/// <summary>
		/// sN2 and sN3 apply the same steps as sN1: null becomes "", an equal value is a no-op, and
		/// text is cut at 20 characters.
		/// </summary>
		public string sN2 { get
			{  
				return private_sN2;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sN2) 
					return;
				if (!String.IsNullOrEmpty(value) && value.Length>20)
					value = value.Substring(0, 20);
				private_sN2 = value;
				AjouteHistoriqueModification("private_sN2");
			} 
		}
		public string sN3 { get
			{  
				return private_sN3;
			} 
			set 
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value==private_sN3) 
					return;
				if (!String.IsNullOrEmpty(value) && value.Length>20)
					value = value.Substring(0, 20);
				private_sN3 = value;
				AjouteHistoriqueModification("private_sN3");
			} 
		}
		/// <summary>
		/// The amount setters and rQte compare doubles with ==, so only an exactly equal value
		/// skips recording.
		/// </summary>
		public double rDebOrg { get
			{  
				return private_rDebOrg;
			} 
			set 
			{
				if (value==private_rDebOrg) 
					return;
				private_rDebOrg = value;
				AjouteHistoriqueModification("private_rDebOrg");
			} 
		}
		public double rDebPiv { get
			{  
				return private_rDebPiv;
			} 
			set 
			{
				if (value==private_rDebPiv) 
					return;
				private_rDebPiv = value;
				AjouteHistoriqueModification("private_rDebPiv");
			} 
		}
		public double rCreOrg { get
			{  
				return private_rCreOrg;
			} 
			set 
			{
				if (value==private_rCreOrg) 
					return;
				private_rCreOrg = value;
				AjouteHistoriqueModification("private_rCreOrg");
			} 
		}
		public double rCrePiv { get
			{  
				return private_rCrePiv;
			} 
			set 
			{
				if (value==private_rCrePiv) 
					return;
				private_rCrePiv = value;
				AjouteHistoriqueModification("private_rCrePiv");
			} 
		}
		public int? iHleCode { get
			{  
				return private_iHleCode;
			} 
			set 
			{
				// The nullable comparison treats null as equal to null and different from any
				// number, so clearing a set code records a modification.
				if (value==private_iHleCode) 
					return;
				private_iHleCode = value;
				AjouteHistoriqueModification("private_iHleCode");
			} 
		}
		public double rQte { get
			{  
				return private_rQte;
			} 
			set 
			{
				if (value==private_rQte) 
					return;
				private_rQte = value;
				AjouteHistoriqueModification("private_rQte");
			} 
		}
		

		#endregion

	}
}
