using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
	/// <summary>
	/// A journal. Code holds at most 4 characters and Libelle at most 30.
	/// </summary>
	public class BRIDATOEntiteJournal
	{
		[Required]
		[MaxLength(4)]
		public string Code { get; set; }
		[Required]
		[MaxLength(30)]
		public string Libelle { get; set; }
		[Required]
		public BRIDATOEnumJournalNature Nature { get; set; }
		public string TypeDeSaisie { get; set; } // A => Au moment de la saisie seulement | P => Date prédéfinie | N => Pas de date par défaut
		public string CompteDeTresorerie { get; set; }
		public bool NumeroFacture { get; set; }
		public string PeriodeDerniereSaisie { get; set; }
    }

	public class BRIDATOEntiteJournalRecuperation : BRIDATOEntiteJournal
	{
		/// <summary>
		/// -1 is used when no document category is set.
		/// </summary>
		public int IdRubriqueGed { get; set; } = -1;
		public System.DateTime? DateBloquage { get; set; }
	}
}
