/*
 * Flattens a deleted-entry record into an API row. Year, month and day become strings, absent text
 * fields become empty strings, and the GED reference string is reduced to an integer. The class
 * has only the mapping constructor, so each instance is built from an EcritureSupprimee.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    public class BRIDATOEntiteEcritureSupprimee
	{
		public int CodeEcrSuppr { get; set; }
		public DateTime? DateSuppressionEcr { get; set; }
		public string ColabSuppressionEcr { get; set; }
		public string Jnl { get; set; }
		public string Annee { get; set; }
		public string Mois { get; set; }
		public string Jour { get; set; }
		public string Cpt { get; set; }
		public string LibCpt { get; set; }
		public string Piece { get; set; }
		public string LibEcr { get; set; }
		public string Facture { get; set; }
		public string TypeReg { get; set; }
		public double Qte { get; set; }
		public string Unite { get; set; }
		public decimal DebE { get; set; }
		public decimal CreE { get; set; }
		public int ReferenceGed { get; set; }
		public int EcritureId { get; set; }
		public int LigneEcritureId { get; set; }

		public BRIDATOEntiteEcritureSupprimee(EcritureSupprimee ecritureSupprimee)
		{
			CodeEcrSuppr = ecritureSupprimee.ES_CODE;
			DateSuppressionEcr = ecritureSupprimee.ES_DATE_SUPPR;
			ColabSuppressionEcr = ecritureSupprimee.ES_COL_SUPPR;
			Jnl = ecritureSupprimee.JNL_CODE;
			// The date parts are converted with ToString and are not zero-padded, so month 3 gives
			// "3", not "03".
			Annee = ecritureSupprimee.ECR_ANNEE.ToString();
			Mois = ecritureSupprimee.ECR_MOIS.ToString();
			Jour = ecritureSupprimee.LE_JOUR.ToString();
			Cpt = ecritureSupprimee.CPT_CODE;
			LibCpt = string.IsNullOrEmpty(ecritureSupprimee.CPT_LIB) ? string.Empty : ecritureSupprimee.CPT_LIB;
			Piece = string.IsNullOrEmpty(ecritureSupprimee.LE_PIECE) ? string.Empty : ecritureSupprimee.LE_PIECE;
			// The entry label also loses its trailing spaces. The neighbouring text fields are
			// kept as they are, except that null or empty becomes empty.
			LibEcr = string.IsNullOrEmpty(ecritureSupprimee.LE_LIB) ? string.Empty : ecritureSupprimee.LE_LIB.TrimEnd();
			Facture = string.IsNullOrEmpty(ecritureSupprimee.LE_FACTURE) ? string.Empty : ecritureSupprimee.LE_FACTURE;
			TypeReg = ecritureSupprimee.LE_REGL;
			Qte = ecritureSupprimee.LE_QTE;
			Unite = !string.IsNullOrEmpty(ecritureSupprimee.UN_CODE) ? ecritureSupprimee.UN_CODE.Trim() : string.Empty;
			DebE = ecritureSupprimee.LE_DEB_PIV;
			CreE = ecritureSupprimee.LE_CRE_PIV;
			EcritureId = ecritureSupprimee.ECR_CODE;
			LigneEcritureId = ecritureSupprimee.LE_CODE;
			// A null or empty GED string gives 0; otherwise the result is the number parsed by
			// ExtraireReferenceGED.
			ReferenceGed = string.IsNullOrEmpty(ecritureSupprimee.ECR_GED) ? 0 : ExtraireReferenceGED(ecritureSupprimee.ECR_GED);
		}

		/// <summary>
		/// Removes every "GED;" occurrence and parses what is left, so "GED;42" gives 42, while a
		/// remainder that is not an integer, such as "GED;4a", gives 0.
		/// </summary>
		private static int ExtraireReferenceGED(string reference)
		{
			int num;
			return int.TryParse(reference.Replace("GED;", ""), out num) ? num : 0;
		}
	}
}
