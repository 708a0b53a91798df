/*
 * General account payload: Code and Lib are required, with Lib at most 50 characters. It carries a
 * CodeTva but no associated tiers or HT account.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
	public class BRIDATOEntiteCompteGeneral
	{
		[Required]
		public string Code { get; set; }
		[Required]
		[MaxLength(50)]
		public string Lib { get; set; }
		public string Let { get; set; }
		public string CodeTva { get; set; }
		public string CptCptCol { get; set; }
		public string TypeTVA { get; set; } //Valeurs attendues : S, P, N
		public bool? Analytique { get; set; }
	}
}
