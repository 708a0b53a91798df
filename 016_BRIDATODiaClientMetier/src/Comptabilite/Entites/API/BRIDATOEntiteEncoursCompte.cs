/*
 * Outstanding amounts for an account: the list starts out empty, and the total is set separately.
 */
using System.Collections.Generic;
namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    public class BRIDATOEntiteEncoursCompte
	{
		public List<BRIDATOEntiteEncours> ListeEncours { get; set; } = new List<BRIDATOEntiteEncours>();

		public decimal TotalEncours { get; set; }
	}
}
