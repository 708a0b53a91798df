/*
 * Turns one general-ledger row into its API shape. It replaces nulls with empty strings, builds a
 * zero-padded date, copies the analytic and due-date sub-lists only when they are non-empty, and
 * reduces the GED reference to an integer. The three properties marked for Newtonsoft are left out
 * of the JSON when null, so the line id, analytic lines and due dates appear only when they are
 * present or requested.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    public class BRIDATOEntiteGrandLivre
	{
		public string Cpt { get; set; }
		public string LibCpt { get; set; }
		public string Jnl { get; set; }
		public string DteEcr { get; set; }
		public string Piece { get; set; }
		public string LibEcr { get; set; }
		public decimal DebOrg { get; set; }
		public decimal CreOrg { get; set; }
		public decimal DebE { get; set; }
		public decimal CreE { get; set; }

		private string _letN;
		/// <summary>
		/// The getters turn a null backing field into an empty string, so LetN, Rev and Note read
		/// as "" even after being assigned null.
		/// </summary>
		public string LetN { get => _letN != null ? _letN : string.Empty; set => _letN = value; }
		public bool LetNP1 { get; set; }

		private string _rev;
		public string Rev { get => _rev != null ? _rev : string.Empty; set => _rev = value; }
		private string _note;
		public string Note { get => _note != null ? _note : string.Empty; set => _note = value; }
		public string Annee { get; set; }
		public string Mois { get; set; }
		public string Jour { get; set; }
		public string Monnaie { get; set; }
		public string ISOMonnaie { get; set; }
		public double TxChge { get; set; }
		public string TypeReg { get; set; }
		public double Qte { get; set; }
		public string Unite { get; set; }
		public int ReferenceGed { get; set; }
		public string Facture { get; set; }
		public DateTime DateModificationEcriture { get; set; }
		public int? EcritureId { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LigneEcritureId { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<BRIDATOEntiteAnalytique> Analytique { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<BRIDATOEntiteEcheance> Echeances { get; set; }

		public BRIDATOEntiteGrandLivre(GrandLivre grandLivre, bool afficherIdsEcriture)
		{
			Cpt = grandLivre.CPT_CODE;
			LibCpt = grandLivre.CPT_LIB;
			Jnl = grandLivre.JNL_CODE;
			// A date is built only when year, month and day are all positive; for example year 5,
			// month 4, day 9 gives "0005-04-09". Otherwise DteEcr stays null.
			if (grandLivre.ECR_ANNEE > 0 && grandLivre.ECR_MOIS > 0 && grandLivre.LE_JOUR > 0)
			{
				DteEcr = string.Format("{0:D4}-{1:D2}-{2:D2}", grandLivre.ECR_ANNEE, grandLivre.ECR_MOIS, grandLivre.LE_JOUR); //format plus correct comme avec database tools
			}
			else
			{
				DteEcr = null;
			}
			
			DebE = grandLivre.LE_DEB_PIV;
			CreE = grandLivre.LE_CRE_PIV;
			Piece = grandLivre.LE_PIECE != null ? grandLivre.LE_PIECE : string.Empty;
			LibEcr = grandLivre.LE_LIB != null ? grandLivre.LE_LIB.TrimEnd() : string.Empty;
			DebOrg = grandLivre.LE_DEB_ORG;
			CreOrg = grandLivre.LE_CRE_ORG;
			var lettrageNumero = grandLivre.LettrageN;
			// A null or empty letter code is stored as null and reads back as empty through the
			// getter. A partial lettering gets a leading asterisk, so "AB" becomes "*AB".
			LetN = string.IsNullOrEmpty(lettrageNumero) ? null : grandLivre.LE_LET_PARTIEL ? "*" + lettrageNumero : lettrageNumero;
			LetNP1 = grandLivre.LE_LET_P1;
			Rev = grandLivre.BAL_REV;
			Annee = grandLivre.ECR_ANNEE.ToString();
			Mois = grandLivre.ECR_MOIS.ToString();
			Jour = grandLivre.LE_JOUR.ToString();
			Monnaie = grandLivre.ECR_MON;
			ISOMonnaie = "";
			TxChge = grandLivre.LE_TAUX;
			TypeReg = string.IsNullOrEmpty(grandLivre.LE_REGL) ? null : grandLivre.LE_REGL;
			Qte = grandLivre.LE_QTE;
			Unite = grandLivre.UN_CODE != null ? grandLivre.UN_CODE.Trim() : string.Empty;
			ReferenceGed = 0;
			Facture = (grandLivre.LE_FACTURE != null) ? grandLivre.LE_FACTURE : string.Empty;
			Note = grandLivre.ECR_NOTE;
			DateModificationEcriture = grandLivre.ECR_DATE_SAI;
			// A null or empty revision code defaults to "N".
			Rev = string.IsNullOrEmpty(grandLivre.BAL_REV) ? "N" : grandLivre.BAL_REV;
			// Analytic lines are copied only when at least one exists; otherwise Analytique stays
			// null and is dropped from the JSON.
			if(grandLivre.Analytiques != null && grandLivre.Analytiques.Count > 0)
			{
				Analytique = new List<BRIDATOEntiteAnalytique>();
				foreach(Analytique analytique in grandLivre.Analytiques)
				{
					Analytique.Add(new BRIDATOEntiteAnalytique(analytique));
				}
			}
			// The same rule applies to due dates: Echeances stays null, and is omitted, when the
			// source has none.
			if (grandLivre.Echeance != null && grandLivre.Echeance.Count > 0)
			{
				Echeances = new List<BRIDATOEntiteEcheance>();
				foreach (Echeance echeance in grandLivre.Echeance)
				{
					Echeances.Add(new BRIDATOEntiteEcheance(echeance));
				}
			}

			// Row ids are filled only when the caller asks for them; otherwise both stay null and
			// LigneEcritureId is left out of the JSON.
			if (afficherIdsEcriture)
			{
				LigneEcritureId = grandLivre.LE_CODE;
				EcritureId = grandLivre.ECR_CODE;
			}

			// The line's own GED reference takes precedence over the entry's. When neither is set,
			// ReferenceGed keeps the 0 assigned earlier.
			if (!string.IsNullOrEmpty(grandLivre.LE_GED))
			{
				ReferenceGed = ExtraireReferenceGED(grandLivre.LE_GED);
			}
			else if (!string.IsNullOrEmpty(grandLivre.ECR_GED))
			{
				ReferenceGed = ExtraireReferenceGED(grandLivre.ECR_GED);
			}
		}

		/// <summary>
		/// Removes every "GED;" and parses the remainder, returning 0 when it is not an integer;
		/// for example "GED;17" gives 17.
		/// </summary>
		private int ExtraireReferenceGED(string reference)
		{
			int num;
			return int.TryParse(reference.Replace("GED;", ""), out num) ? num : 0;
		}
	}
}
