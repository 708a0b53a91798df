/*
 * Collective account payload: Code (at most 5 characters) and Intitule (at most 50) are required,
 * while Nom is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
	public class BRIDATOEntiteCompteCollectif
	{
		[Required]
		[MaxLength(5)]
		public string Code { get; set; }
		public string Nom { get; set; }
		[Required]
		[MaxLength(50)]
		public string Intitule { get; set; }
	}
}
