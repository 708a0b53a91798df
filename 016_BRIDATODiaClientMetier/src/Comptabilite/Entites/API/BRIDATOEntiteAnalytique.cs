using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    /// <summary>
    /// One analytic split of an entry line across up to three section levels.
    /// </summary>
    public class BRIDATOEntiteAnalytique
	{
		[Required]
		public decimal Debit { get; set; }
		[Required]
		public decimal Credit { get; set; }
		[Required]
		public decimal Quantite { get; set; }

		public decimal Quantite2 { get; set; }

		public string Section1 { get; set; } //Code de la section comptable de niveau 1 (pas forcement le premier niveau déclaré comme analytique) S'il n'y a pas de ventilation, ses valeurs sont forcées à "VIDE"
		public string Section2 { get; set; } //Code de la section comptable de niveau 2 (pas forcement le deuxième niveau déclaré comme analytique)
		public string Section3 { get; set; } //Code de la section comptable de niveau 3 (pas forcement le troisième niveau déclaré comme analytique)

		/// <summary>
		/// Only the original-currency amounts and the first quantity are copied. Quantite2 stays 0.
		/// </summary>
		public BRIDATOEntiteAnalytique(Analytique ana)
		{
			Debit = ana.ANA_DEB_ORG;
			Credit = ana.ANA_CRE_ORG;
			Quantite = ana.ANA_QTE;
			Section1 = ana.ANA_N1;
			Section2 = ana.ANA_N2;
			Section3 = ana.ANA_N3;
		}

		/// <summary>
		/// The parameterless constructor is needed to build the object from incoming requests.
		/// </summary>
		public BRIDATOEntiteAnalytique()
		{
		}
	}
}
