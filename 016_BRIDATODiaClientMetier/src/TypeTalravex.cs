/*
 * Declares seven values, ht through avoir, numbered 0 to 6 in order.
 */
namespace BRIDATO.DiaClient.Metier
{
	public enum TypeTalravex
	{
		ht,
		date,
		piece,
		ttc,
		sepFact,
		tva,
		avoir
	}
}
