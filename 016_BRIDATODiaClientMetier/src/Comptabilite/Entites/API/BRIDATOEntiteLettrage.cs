/*
 * Request body holding an array of entry-line codes.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    public class BRIDATOEntiteLettrage
	{
		public int[] CodesLignesEcriture { get; set; }
	}
}
